/*
 * Binds the in-match HUD from the view hierarchy, keeps which of two PlayerHud entries belongs to
 * the local player, and turns raw multi-touch input into pressed and released states on six hover
 * buttons. OnValidateGUIElement fills every field the other methods dereference, so it has to run
 * before StartNewGame, UpdateInput or BeginNewRound. Each frame, UpdateInput raycasts every touch
 * and stamps the hit button with the current frame number, then compares each stamp with
 * Time.frameCount to change a button's state only when it flips. BeginNewRound resets both player
 * HUDs and rewinds the round sequences so they start from their opening state.
 */
using System;
using UnityEngine;
using CalmefenSequences;

public class ViewHud : View
{
	/// <summary>
	/// GetIndicatorGroup(HoverButtonItem) returns values from 0 to 4, five in all.
	/// </summary>
	public const int IndicatorCount = 5;

	/// <summary>
	/// Index 0 is the left player and index 1 the right, matching the PlayerSide values used by
	/// GetHudLocalPlayer and GetHudOpponent.
	/// </summary>
	PlayerHud[] players { get; set; }

	public tk2dTextMesh textTime { get; private set; }
	public tk2dTextMesh textRound { get; private set; }
	public tk2dTextMesh textRoundTitle { get; private set; }
	public tk2dTextMesh textDebug { get; private set; }

	/// <summary>
	/// Holds the same six references as the named button properties, so UpdateInput can loop over
	/// them.
	/// </summary>
	HoverButton[] buttons;

	public HoverButton buttonBlock		{ get; private set; }
	public HoverButton buttonRight		{ get; private set; }
	public HoverButton buttonLeft		{ get; private set; }
	public HoverButton buttonAttackHigh	{ get; private set; }
	public HoverButton buttonAttackLow	{ get; private set; }
	public HoverButton buttonFocus		{ get; private set; }

	public Button buttonPause		{ get; private set; }
	public Button buttonWin			{ get; private set; }

	public tk2dTextMesh textGoldenPoint	{ get; private set; }

	public tk2dBaseSprite spriteRound1;

	public AudioSetting SoundJunbi;
	public AudioSetting SoundSijak;
	public AudioSetting SoundHong;
	public AudioSetting SoundChong;
	public AudioSetting SoundKooman;

	public CalmefenSequencePlayer animationCountDown		{ get; private set; }
	public CalmefenSequencePlayer animationFiveSecondsLeft	{ get; private set; }
	public CalmefenSequencePlayer animationChong			{ get; private set; }
	public CalmefenSequencePlayer animationHong				{ get; private set; }
	public CalmefenSequencePlayer animationSijak			{ get; private set; }
	public CalmefenSequencePlayer animationJunbi			{ get; private set; }
	public CalmefenSequencePlayer animationKooman			{ get; private set; }
	public CalmefenSequencePlayer animationGoldenPoint		{ get; private set; }

	GameObject goConnectionUnstable		{ get; set; }
	tk2dTextMesh textConnectionUnstable	{ get; set; }


	public enum Element{
		StatusBarPlayer0,
		StatusBarPlayer1,
	}
	
	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		players = new PlayerHud[2];
		for (int i = 0; i < players.Length; i++)
			players[i] = GetElement<PlayerHud>("*/Player"+i);

		textTime = GetElement<tk2dTextMesh>("*/Time");
		textDebug = GetElement<tk2dTextMesh>("*/TextDebug");
		textRound = GetElement<tk2dTextMesh>("*/Round");
		textRoundTitle = GetElement<tk2dTextMesh>("*/RoundTitle");

		spriteRound1 = GetElement<tk2dBaseSprite>("*/round1");

        // The countdown text is looked up only to hide it; no field keeps it.
        tk2dTextMesh countdown = GetElement<tk2dTextMesh>("*/TextCountDown");
        countdown.gameObject.SetActive(false);
		textGoldenPoint = GetElement<tk2dTextMesh>("*/TextGoldenPoint");

		animationFiveSecondsLeft = ValidateCalmefenSequencePlayer("FiveSecondsLeft", false);
		animationGoldenPoint = ValidateCalmefenSequencePlayer("GoldenPoint", false);

		buttonPause			= GetElement<Button>("*/ButtonPause");
		buttonWin			= GetElement<Button>("*/ButtonWin");

		goConnectionUnstable = GetElement<Transform>("*/ConnectionUnstable").gameObject;

		textConnectionUnstable = GetElement<tk2dTextMesh>("*/ConnectionUnstableTxt");
		textConnectionUnstable.text = Globalizer.GetLocalizedPhrase("multiplayer.game.unstable.connectionresume");

		// Each assignment inside the initializer sets the named property and also stores the same
		// reference in the array. Array order differs from HoverButtonItem order, but lookups by
		// item go through GetButton, not the array.
		buttons = new HoverButton[]{
			buttonBlock				= GetElement<HoverButton>("*/ButtonBlock"),
			buttonRight				= GetElement<HoverButton>("*/ButtonRight"),
			buttonLeft				= GetElement<HoverButton>("*/ButtonLeft"),
			buttonAttackHigh		= GetElement<HoverButton>("*/ButtonAttackHigh"),
			buttonAttackLow			= GetElement<HoverButton>("*/ButtonAttackLow"),
			buttonFocus				= GetElement<HoverButton>("*/ButtonFocus"),
		};

		animationCountDown				= ValidateCalmefenSequencePlayer("CountDown", false);

		animationChong					= ValidateCalmefenSequencePlayer("Chong", false);
		animationHong					= ValidateCalmefenSequencePlayer("Hong", false);
		animationSijak					= ValidateCalmefenSequencePlayer("Sijak", false);
		animationJunbi					= ValidateCalmefenSequencePlayer("Junbi", false);
		animationKooman					= ValidateCalmefenSequencePlayer("Kooman", false);

		// Instance__NoCreate is checked for null, so multi-touch is switched on only when a UI
		// manager already exists.
		if (tk2dUIManager.Instance__NoCreate != null) {
			tk2dUIManager.Instance__NoCreate.UseMultiTouch = true;
		}

		for (int i = 0; i < buttons.Length; i++) {
            buttons[i].gameObject.SetActive(true);
		}
	}

	public enum PlayerSide{
		LEFT = 0,
		RIGHT = 1,
	}

	public void StartNewGame(bool isTutorial, PlayerSide localPlayerSide)
	{
		// inputEnabled gates UpdateInput; nothing is processed until a game has started.
		inputEnabled = true;
		foreach (var player in players)
			player.StartNewGame();

		this.localPlayerSide = localPlayerSide;
		// The clock is hidden in tutorials and shown otherwise.
		textTime.gameObject.SetActive(!isTutorial);
	}

	/// <summary>
	/// Defaults to LEFT, the enum's zero value, until StartNewGame sets it.
	/// </summary>
	private PlayerSide localPlayerSide;

	public PlayerHud GetHudLocalPlayer()
	{
		// LEFT maps to index 0 and RIGHT to index 1; GetHudOpponent returns the other entry.
		return players[(localPlayerSide == PlayerSide.LEFT) ? 0 : 1];
	}
	
	public PlayerHud GetHudOpponent()
	{
		return players[(localPlayerSide == PlayerSide.LEFT) ? 1 : 0];
	}
	
	protected override void UpdateInput()
	{
		if (inputEnabled == false)
			return;

		// Stamping comes first so the state pass below sees every button touched in this frame.
		for (int i = 0; i < Input.touchCount; i++) {
			Vector3 touch = Input.GetTouch(i).position;
			Raycast(touch);
		}

		// Example: on frame 100 a finger is on ButtonBlock, so its lastTouchFrame is 100 and, if
		// it was up, it goes down; on frame 101 with no touch, the stamp stays 100 and it goes up.
		// ChangeTouchState is called only on these transitions.
		for (int i = 0; i < buttons.Length; i++) {
			if (buttons[i].lastTouchFrame == Time.frameCount) {
				if (buttons[i].IsTouchDown == false)
					buttons[i].ChangeTouchState(true);
			} else {
				if (buttons[i].IsTouchDown == true)
					buttons[i].ChangeTouchState(false);
			}
		}
	}
	
	void Raycast(Vector3 pos) {
		// Converts with this view's own camera; the Vector2 assignment drops the depth component.
		Vector2 vec = GetComponent<Camera>().ScreenToWorldPoint(pos);
		// The overlap test only looks at layers in the camera's culling mask and returns a single
		// collider, so one touch stamps at most one button.
		Collider2D col = Physics2D.OverlapPoint(vec,
			GetComponent<Camera>().cullingMask
		);
		if (col != null) {
			HoverButton button = col.gameObject.GetComponent<HoverButton>();
			if (button != null) {
				button.lastTouchFrame = Time.frameCount;
			}
		}
	}

	protected override void OnViewEnabled ()
	{
		// Every hover button is shown whenever the view is enabled.
		SetButtonsActive (true);
	}
	protected override void OnViewDisabled ()
	{}

	public void SetButtonsActive (bool show)
	{
		// Every HoverButtonItem value goes through GetButton. A value with no case there gives
		// null and would throw here.
		foreach(HoverButtonItem item in Enum.GetValues(typeof(HoverButtonItem))) {
			GetButton(item).gameObject.SetActive(show);
		}
	}

	public HoverButton GetButton(HoverButtonItem item) {
		HoverButton button = null;
		switch(item) {
			case HoverButtonItem.ButtonRight: button = buttonRight; break;
			case HoverButtonItem.ButtonLeft: button = buttonLeft; break;
			case HoverButtonItem.ButtonBlock: button = buttonBlock; break;
			case HoverButtonItem.ButtonAttackLow: button = buttonAttackLow; break;
			case HoverButtonItem.ButtonAttackHigh: button = buttonAttackHigh; break;
			case HoverButtonItem.ButtonFocus: button = buttonFocus; break;
		}
		return button;
	}

	/// <summary>
	/// StatusBarPlayer1 gives player 1's stamina bar transform; every other value falls through to
	/// player 0's.
	/// </summary>
	public Transform GetElement(Element item)
	{
		switch(item) {
			case Element.StatusBarPlayer1: return players[1].spriteStaminaBarCurrentAmount.transform;
		}
		return players[0].spriteStaminaBarCurrentAmount.transform;
	}

	public enum HoverButtonItem {
		ButtonRight,
		ButtonLeft,
		ButtonBlock,
		ButtonAttackLow,
		ButtonAttackHigh,
		ButtonFocus,
	}

	public int GetIndicatorGroup(Element item)
	{
		switch(item)
		{}
		return 0;
	}
	
	/// <summary>
	/// Attacks share group 1, block is 2, focus is 3 and both movement buttons are 4; any other
	/// value gets 0.
	/// </summary>
	public int GetIndicatorGroup(HoverButtonItem item)
	{
		switch(item)
		{
		case HoverButtonItem.ButtonAttackLow:
		case HoverButtonItem.ButtonAttackHigh: return 1;
		case HoverButtonItem.ButtonBlock: return 2;
		case HoverButtonItem.ButtonFocus: return 3;
		case HoverButtonItem.ButtonRight:
		case HoverButtonItem.ButtonLeft: return 4;
		}
		return 0;
	}
	
	/// <summary>
	/// The message text is set once during validation; this only shows or hides its object.
	/// </summary>
	public void SetConnectionUnstable(bool unstable)
	{
		goConnectionUnstable.SetActive(unstable);
	}

	/// <summary>
	/// round is zero-based: round 0 selects sprite "round1" and shows "1".
	/// </summary>
	public void BeginNewRound(int round) {
		players[0].ResetAnimations();
		players[1].ResetAnimations();
		spriteRound1.SetSprite("round" + (round+1));
		textRound.text = (round + 1) + "";
		StopAndRewind(animationHong, animationChong, animationSijak, animationJunbi, animationGoldenPoint, animationKooman);
	}
	
	/// <summary>
	/// Stops a sequence only if it is playing, then samples its start, so every listed sequence
	/// ends up at its opening state even if it never played.
	/// </summary>
	void StopAndRewind(params CalmefenSequencePlayer[] anims)
	{
		foreach (var anim in anims) {
			if (anim.isPlaying)
				anim.Stop();
			anim.SampleStart();
		}
	}
}
