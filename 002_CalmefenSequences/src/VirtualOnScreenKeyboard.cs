/*
 * Implements the keyboard interface from physical key input: Update must be called every frame to
 * edit the text and set the done and cancel flags, and Hide does nothing.
 */
using UnityEngine;
public class VirtualOnScreenKeyboard : IInputKeyboard
{
    public VirtualOnScreenKeyboard()
    {
		this.text = string.Empty;
    }

    public string text { get; private set; }
    public bool done { get; private set; }
    public bool wasCanceled { get; private set; }

    public void Update()
    {
        // Only one branch runs per frame, so Backspace takes priority over typing, then typing
        // over Escape and Return.
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            if (text.Length > 1)
			{
				text = text.Substring(0, text.Length-1);
			} else {
				this.text = string.Empty;
			}
        }
        // Enter also types a newline, so it is left to the Return branch below.
        else if (Input.inputString != string.Empty && !Input.GetKeyDown(KeyCode.Return))
        {
            string inputs = Input.inputString;
            for (int i = 0; i < inputs.Length; i++)
            {
                char typed = inputs[i];
                // Only letters are kept; digits, spaces and punctuation are dropped.
                if (char.IsLetter(typed))
                {
                    this.text += typed;
                }
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Neither flag is ever cleared, so a finished or canceled keyboard stays that way.
            this.wasCanceled = true;
        }
        else if (Input.GetKeyDown(KeyCode.Return))
        {
            this.done = true;
        }
    }

    public void Hide()
    {
    }
}
