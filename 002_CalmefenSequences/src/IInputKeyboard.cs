/// <summary>
/// Reads text from an on-screen keyboard, whether it finished or was cancelled, and hides it.
/// </summary>
public interface IInputKeyboard
{
	string text { get; }

	bool done { get; }

	bool wasCanceled { get; }

	void Hide();
}
