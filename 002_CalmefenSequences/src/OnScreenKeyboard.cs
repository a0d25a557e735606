using UnityEngine;

/// <summary>
/// Wraps the platform touch keyboard; the text starts empty and defaultText is only the
/// placeholder.
/// </summary>
public class OnScreenKeyboard : IInputKeyboard
{
    private TouchScreenKeyboard keyboard;

    public OnScreenKeyboard(string defaultText)
    {
        this.keyboard = TouchScreenKeyboard.Open(
            string.Empty, // the initial text the user will see
            TouchScreenKeyboardType.Default, // the keyboard type
            false, // autocorrection
            false, // multiline
            false, // secure (hide input)
            false, // alert
            defaultText // the 'default text' / watermark
		);

        //hide the input field shown above the device's keyboard
        TouchScreenKeyboard.hideInput = true;
    }

    public string text
    {
        get { return keyboard.text; }
    }

    public bool done
    {
        get { return keyboard.done; }
    }

    public bool wasCanceled
    {
        get { return keyboard.wasCanceled; }
    }

    /// <summary>
    /// Closes the keyboard by setting it inactive; text stays readable.
    /// </summary>
    public void Hide()
    {
        keyboard.active = false;
    }
}
