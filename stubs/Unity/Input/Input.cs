// Stands in for the Unity engine: UnityEngine.Input and Touch. Nothing is held until a caller sets it
// (SetKey, SetAxis, SetTouches, SetInputString, SetJoystickNames); a key pressed or released shows as
// GetKeyDown/GetKeyUp in the frame it was set in and in the next frame the player loop runs.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int>(), upAt = new Dictionary<KeyCode, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] _touches = new Touch[0];
		static string[] joysticks = new string[0];
		static string inputStringText = "";
		static int inputStringAt = -10;

		static Input() { Engine.resetting += Clear; }

		/// Clears every key, axis, touch and typed text.
		public static void Clear()
		{
			held.Clear(); downAt.Clear(); upAt.Clear(); axes.Clear();
			_touches = new Touch[0]; joysticks = new string[0]; inputStringText = ""; inputStringAt = -10;
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down ? held.Add(key) : held.Remove(key)) (down ? downAt : upAt)[key] = Time.frameCount;
		}
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetTouches(params Touch[] touches) { _touches = touches ?? new Touch[0]; }
		public static void SetJoystickNames(params string[] names) { joysticks = names ?? new string[0]; }
		/// The characters typed this frame (as Input.inputString shows them in this and the next frame).
		public static void SetInputString(string text) { inputStringText = text ?? ""; inputStringAt = Time.frameCount; }

		static bool Recent(Dictionary<KeyCode, int> at, KeyCode key)
		{
			return at.TryGetValue(key, out int f) && Time.frameCount - f <= 1;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && Recent(downAt, key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && Recent(upAt, key); }

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }
		public static string inputString { get { return Time.frameCount - inputStringAt <= 1 ? inputStringText : ""; } }

		public static int touchCount { get { return _touches.Length; } }
		public static Touch GetTouch(int index) { return _touches[index]; }
	}
}
