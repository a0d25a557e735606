/*
 * Home menu view. Validation resolves buttons, texts, highlight sprites and the key animation by
 * path, and each enable localizes the solo, multi and about labels. After that, callers push state
 * through the setters: name, rank, version, the keys widget and the navigation handlers. A null
 * handler hides its button. The Highlight methods switch the story sprites to point at the solo
 * button, the multi button, or neither. PlayEarnedKeys plays the receive-key animation only while
 * the get-keys widget that SetKeysWidget controls is shown.
 */
using UnityEngine;
using System;


/// <summary>
/// Main menu view, allow player to go to solo/multiplayer game, set his name and avatar, and go to the webpage
/// </summary>
public class ViewHome : View
{
    Button buttonSolo;
    Button buttonMulti;
    Button buttonWWW;
    Button buttonSelectCharacter;
    Button ButtonSettings;
    public Transform TransformStoryAssets;
    tk2dTextMesh textSolo;
    tk2dTextMesh textMulti;
    tk2dTextMesh TextAbout;

    tk2dSlicedSprite BlingSoloButton;
    tk2dSlicedSprite BlingMultiButton;
    tk2dSprite ExclamationSolo;
    tk2dSprite ExclamationMulti;

    Button ButtonGetKeys;
    Transform TransformGetKeys;
    Transform transformKeyX2;

    tk2dTextMesh textNumberOfKeys;

    CalmefenSequences.CalmefenSequencePlayer animReceiveKey;

    tk2dTextMesh textPlayerName;
    tk2dTextMesh textVersion;
    tk2dTextMesh textRankNumber;

    /// <summary>
    /// Elements not found may be left null. The enable and highlight code null-checks some of them,
    /// while the setters use their elements directly.
    /// </summary>
    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        buttonSolo              = GetElement<Button>("*/ButtonSolo");
        buttonMulti             = GetElement<Button>("*/ButtonMulti");
        buttonWWW               = GetElement<Button>("*/ButtonWWW");
        buttonSelectCharacter   = GetElement<Button>("*/ButtonSelectCharacter");
        textVersion             = GetElement<tk2dTextMesh>("*/TextVersion");
        
        textPlayerName          = GetElement<tk2dTextMesh>("*/TextPlayerName");
        textRankNumber          = GetElement<tk2dTextMesh>("*/TextRankNumber");
        TransformStoryAssets    = GetElement<Transform>("*/StoryAssets");
        textSolo                = GetElement<tk2dTextMesh>("*/ButtonSolo/TextMesh");
        textMulti               = GetElement<tk2dTextMesh>("*/ButtonMulti/TextMesh");
        TextAbout               = GetElement<tk2dTextMesh>("*/ButtonWWW/About Taekwondo");
        ButtonSettings          = GetElement<Button>("*/ButtonOptions");

        ButtonGetKeys           = GetElement<Button>("*/buttonGetKeys");
        TransformGetKeys        = GetElement<Transform>("*/GetKeys");

        textNumberOfKeys        = GetElement<tk2dTextMesh>("*/textNumberOfKeys");

        BlingSoloButton         = GetElement<tk2dSlicedSprite>("*/StoryAssets/SoloBling");
        BlingMultiButton        = GetElement<tk2dSlicedSprite>("*/StoryAssets/MultiBling");
        ExclamationSolo         = GetElement<tk2dSprite>("*/StoryAssets/SoloUtropstecken");
        ExclamationMulti        = GetElement<tk2dSprite>("*/StoryAssets/MultiUtropstecken");

        // Played by PlayEarnedKeys; transformKeyX2 is the marker it shows for more than one key.
        animReceiveKey          = ValidateCalmefenSequencePlayer("ReceiveKey", false);
        transformKeyX2                 = GetElement<Transform>("*/KeyX2");

    }
		
	/// <summary>
	/// Runs on every enable, so the labels follow whatever the phrase lookup returns at that
	/// moment.
	/// </summary>
	protected override void OnViewEnabled()
	{
        if (textSolo != null)
        {
            textSolo.text = Globalizer.GetLocalizedPhrase("home.solo");
        }
        if (textMulti != null)
        {
            textMulti.text = Globalizer.GetLocalizedPhrase("home.multi");
        }
        if (TextAbout != null)
        {
            TextAbout.text = Globalizer.GetLocalizedPhrase("home.about");
        }
	}
	
	protected override void OnViewDisabled()
	{
	}
	
    public void SetPlayerName(string playerName)
    {
        textPlayerName.text = playerName;
    }

    /// <summary>
    /// The count is always written, but the widget is visible only without premium and with a
    /// handler. For example, keyCount 3, hasPremium false and a handler show "3"; hasPremium true
    /// hides the widget whatever the handler.
    /// </summary>
    public void SetKeysWidget(int keyCount, bool hasPremium, Action onClick)
    {
        textNumberOfKeys.text = "" + keyCount;
        ButtonGetKeys.Click = onClick;
        TransformGetKeys.gameObject.SetActive(!hasPremium && onClick != null);
    }
	
	/// <summary>
	/// Each null handler hides its button and clears its click, and each non-null one shows and
	/// wires it.
	/// </summary>
	public void SetNavigationButtons(Action onClickedSolo, Action onClickedMulti, Action onClickedSelectCharacter, Action onClickedWWW, Action onClickedSettings)
	{
		SetButtonState(buttonSolo, onClickedSolo);
		SetButtonState(buttonMulti, onClickedMulti);
		SetButtonState(buttonSelectCharacter, onClickedSelectCharacter);
        SetButtonState(ButtonSettings, onClickedSettings);
		SetButtonState(buttonWWW, onClickedWWW);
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

    public void DisableHomeButtons()
    {

    }

    /// <summary>
    /// The story asset root is always toggled; the four sprites change only when all four were
    /// found, and otherwise keep their state.
    /// </summary>
    public void HighlightNothing()
    {
        TransformStoryAssets.gameObject.SetActive(false);
        if (BlingSoloButton != null && BlingMultiButton != null && ExclamationSolo != null && ExclamationMulti != null)
        {
            BlingSoloButton.gameObject.SetActive(false);
            ExclamationSolo.gameObject.SetActive(false);
            BlingMultiButton.gameObject.SetActive(false);
            ExclamationMulti.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Solo bling and exclamation on, multi off.
    /// </summary>
    public void HighlightTutorial()
    {
        TransformStoryAssets.gameObject.SetActive(true);
        if (BlingSoloButton != null && BlingMultiButton != null && ExclamationSolo != null && ExclamationMulti != null)
        {
            BlingSoloButton.gameObject.SetActive(true);
            ExclamationSolo.gameObject.SetActive(true);
            BlingMultiButton.gameObject.SetActive(false);
            ExclamationMulti.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The reverse of HighlightTutorial: multi on, solo off.
    /// </summary>
    public void HighlightLobbyMode()
    {
        TransformStoryAssets.gameObject.SetActive(true);
        if (BlingSoloButton != null && BlingMultiButton != null && ExclamationSolo != null && ExclamationMulti != null)
        {
            BlingSoloButton.gameObject.SetActive(false);
            ExclamationSolo.gameObject.SetActive(false);
            BlingMultiButton.gameObject.SetActive(true);
            ExclamationMulti.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// maxChars only grows. With maxChars 10, a 14-character version raises it to 14, while a
    /// 6-character one leaves it at 10.
    /// </summary>
    public void SetTextVersion(string versionString)
    {
        textVersion.text = versionString;
        if (textVersion.maxChars < textVersion.text.Length)
        {
            textVersion.maxChars = textVersion.text.Length;
        }
    }
    /// <summary>
    /// Only -1 hides the rank, and its text is still set to "-1". Any other value, 0 included, is
    /// shown.
    /// </summary>
    public void SetRank(int rank)
    {
        textRankNumber.text = "" + rank;
        textRankNumber.gameObject.SetActive(rank != -1);
    }

    /// <summary>
    /// Nothing plays when no key was earned or when the get-keys widget is hidden. The x2 marker is
    /// shown for 2 or more keys, so 1 hides it and 3 shows it.
    /// </summary>
    public void PlayEarnedKeys(int keysEarned)
    {
        if (keysEarned > 0 && TransformGetKeys.gameObject.activeSelf)
        {
            animReceiveKey.PlayFromStart(null);
            transformKeyX2.gameObject.SetActive(keysEarned>1);
        }
    }
}
