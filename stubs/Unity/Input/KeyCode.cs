// Stands in for the Unity engine: UnityEngine.KeyCode (the engine's values).
namespace UnityEngine
{
	public enum KeyCode
	{
		Backspace = 8, Return = 13, Escape = 27, Space = 32, LeftShift = 304,
		JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton4 = 334, JoystickButton5 = 335
	}
}
