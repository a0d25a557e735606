using UnityEngine;
using CalmefenSequences;

public class ViewSelectCharacter : View
{
	/// <summary>
	/// Color32 converts implicitly to Color, so 255 becomes 1.0 and 236 becomes about 0.925.
	/// </summary>
	public Color SelectedTint = new Color32(255, 236, 236, 255);
	public Color DeselectedTint;
	
	public float TintDuration = 1f;
	public float MoveDuration = 1f;
	
	public Vector3 AvatarOffset = new Vector3(0.7f, 0f, 0f);
	public int page = 0;

	public Vector3 selectedOffset;

	public Button buttonBack { get; private set; }

	public Button[] buttons { get; private set; }

	public StoreButton[] buyButtons { get; private set; }

	public CharacterChainAnimation[] characterChainAnimations { get; private set; }

	public Button buttonLeftArrow	{ get; private set; }
	public Button buttonRightArrow	{ get; private set; }

	public tk2dTextMesh textPlayerName { get; private set; }

	public CalmefenSequencePlayer animShowInput;
	public CalmefenSequencePlayer animHideInput;

	public tk2dSpriteAnimator spriteAnimationCursor;

	public Animator buttonsAnimator			{ get; private set; }

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonBack			= GetElement<Button>("*/ButtonBack");

		buttonLeftArrow		= GetElement<Button>("*/ButtonLeftArrow");
		buttonRightArrow	= GetElement<Button>("*/ButtonRightArrow");
		textPlayerName		= GetElement<tk2dTextMesh>("*/TextPlayerName");
		spriteAnimationCursor = GetElement<tk2dSpriteAnimator>("*/TypeMarker");
		
		animShowInput					= ValidateCalmefenSequencePlayer("ShowInput", false);
		animHideInput					= ValidateCalmefenSequencePlayer("HideInput", false);

		buttonsAnimator		= GetElement<Animator>("*/Buttons");

		buttons = new Button[8];
		characterChainAnimations = new CharacterChainAnimation[8];
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i] = GetElement<Button>("*/Button" + (i+1));
			characterChainAnimations[i] = buttons[i].GetOrAddComponent<CharacterChainAnimation>();
		}
	
		// Passing true includes inactive children, and the search also covers this object itself.
		buyButtons = GetComponentsInChildren<StoreButton>(true);
	}

	protected override void OnViewEnabled ()
	{
	}
	
	protected override void OnViewDisabled ()
	{
	}
}
