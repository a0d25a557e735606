using UnityEngine;
using System;

/// <summary>
/// View used to prompt the player to input a display name.
/// </summary>
public class ViewChangeName : View
{
    /// <summary>
    /// Placeholder shown in the name field whenever its text is empty, and the initial text handed
    /// to the on-screen keyboard.
    /// </summary>
    public const string defaultText = "Name";
	tk2dTextMesh textStatus;
	Button ButtonSubmitName;
	tk2dTextMesh textPlayerName;
	Action<string> onSubmit;
    /// <summary>
    /// Starts empty so SetStatus has nothing to hide before OnValidateGUIElement fills it.
    /// </summary>
    UnityEngine.Transform[] hiddenWhileStatusMessage = new UnityEngine.Transform[] {};

	private IInputKeyboard keyboard;
    private bool inputMode { get { return keyboard != null; } }
	
	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		ButtonSubmitName	= GetElement<Button>("*/ButtonSubmitName");
		textPlayerName		= GetElement<tk2dTextMesh>("*/TextPlayerName");
		textStatus			= GetElement<tk2dTextMesh>("*/TextStatus");
        hiddenWhileStatusMessage = new UnityEngine.Transform[]
        {
            GetElement<UnityEngine.Transform>("*/ButtonSubmitName"),
            GetElement<UnityEngine.Transform>("*/CreateUsername")
        };
		SetPlayerName(defaultText);
	}
	
	protected override void OnViewEnabled()
	{
	}
	
	protected override void OnViewDisabled()
    {
	}

    protected override void Update()
    {
        base.Update();
        // The virtual keyboard is driven from this view's Update; other keyboard types get no
        // per-frame call here.
        if (keyboard != null && keyboard is VirtualOnScreenKeyboard)
        {
            (keyboard as VirtualOnScreenKeyboard).Update();
        }

        if (inputMode)
        {
            // Finish hides the keyboard and clears onSubmit, so a done keyboard submits once.
            if (keyboard.done && onSubmit != null)
            {
                Finish(keyboard.text);
                return;
            }

            textPlayerName.text = keyboard.text;
            if (keyboard.wasCanceled)
            {
                HideKeyboard();

                if (onSubmit != null)
                {
                    // Cancel reports an empty string to the caller; keyboard is already hidden here.
                    Finish(string.Empty);
                }
            }
        }
        // Runs every frame, so clearing the field always falls back to the placeholder text
        // instead of showing nothing.
        if(textPlayerName.text == string.Empty)
        {
            textPlayerName.text = defaultText;
        }
	}

    private void ShowKeyboard()
    {
        keyboard = new OnScreenKeyboard(defaultText);
    }

    private void HideKeyboard()
    {
        // A keyboard already hidden, e.g. by cancel before Finish, is not hidden again.
        if (keyboard != null) keyboard.Hide();
        keyboard = null;
    }

    /// <summary>
    /// Prompt the user for a new name, the input field is preloaded with the current name.
    /// </summary>
    /// <param name="onSubmit">Called when the user presses OK, to submit his new name.</param>
    public void BeginInput(Action<string> onSubmit)
    {
        this.onSubmit = onSubmit;
        // Submits whatever the field shows, which may be the placeholder text if nothing was
        // typed.
        ButtonSubmitName.Click = () => Finish(textPlayerName.text);
        
        ShowKeyboard();
    }

    private void Finish(string playerName)
    {
        ButtonSubmitName.Click = null;
        HideKeyboard();

        // onSubmit is cleared before it is invoked so the callback may start a new BeginInput
        // without that being wiped out afterwards.
        var callback = onSubmit;
        onSubmit = null;
        callback(playerName);
    }
	
	public void SetPlayerName(string playerName)
	{
		textPlayerName.text = playerName;
	}

	public void SetStatus(string statusText)
	{
		// A null or empty status shows the input controls; any other text hides them and shows the
		// status instead.
		bool showInput = string.IsNullOrEmpty(statusText);
		
		foreach (var element in hiddenWhileStatusMessage)
		{
			element.gameObject.SetActive(showInput);
		}

		textStatus.gameObject.SetActive(!string.IsNullOrEmpty(statusText));
		textStatus.text = statusText;
	}
	
    private void SetButtonState(Button button, Action onClick)
    {
        if (onClick == null)
        {
            button.Click = null;
            button.gameObject.SetActive(false);
        }
        else
        {
            button.gameObject.SetActive(true);
            button.Click = onClick;
        }
    }
}
