// Stands in for the Unity engine: the device's on-screen keyboard. Only one is open at a time; the user's typing and
// submitting are done through SimulateType and SimulateDone; it is never cancelled.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default, ASCIICapable }

	public class TouchScreenKeyboard
	{
		/// Share of the screen height the keyboard covers while it is shown.
		const float HeightShare = 0.4f;
		static TouchScreenKeyboard open;

		static TouchScreenKeyboard() { Engine.resetting += () => { open = null; hideInput = false; }; }

		bool _active;
		public string text { get; set; }
		public bool done { get; private set; }
		public bool wasCanceled { get { return false; } }
		public TouchScreenKeyboardType type { get; private set; }
		public string placeholder { get; private set; }
		public bool active
		{
			get { return _active; }
			set { _active = value; if (value) { open = this; done = false; } else if (open == this) open = null; }
		}

		public static bool hideInput { get; set; }
		public static bool visible { get { return open != null; } }
		/// The screen area the open keyboard covers (from the bottom edge), empty when none is shown.
		public static Rect area
		{
			get { return open == null ? new Rect(0f, 0f, 0f, 0f) : new Rect(0f, 0f, Screen.width, Mathf.Round(Screen.height * HeightShare)); }
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
			bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			TouchScreenKeyboard k = new TouchScreenKeyboard { text = text ?? "", type = keyboardType, placeholder = textPlaceholder };
			if (open != null) open.active = false;
			k.active = true;
			return k;
		}

		/// The user types: the open keyboard's text becomes this.
		public static void SimulateType(string text) { if (open != null) open.text = text; }
		/// The user presses the keyboard's done key: it closes.
		public static void SimulateDone()
		{
			TouchScreenKeyboard k = open;
			if (k == null) return;
			k.active = false;
			k.done = true;
		}
	}
}
