// Stands in for the Unity engine: UnityEngine.Input and Touch. No device is attached: no key is held, no axis
// moves, no gamepad or touch is there and nothing is typed.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; }
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }

		public static float GetAxis(string axisName) { return 0f; }
		public static string[] GetJoystickNames() { return new string[0]; }
		public static string inputString { get { return ""; } }

		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
	}
}
