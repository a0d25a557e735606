/*
 * Plays a Down or Up sequence as the button's pressed state changes, tracking touch state apart
 * from the visual state so the look can be set without a touch. IsVisuallyDown guards each
 * transition, so repeating the same state never restarts an animation.
 */
using Hello.Validation;
using UnityEngine;
using CalmefenSequences;

[RequireComponent(typeof(BoxCollider2D))]
public class HoverButton : ValidatableGUIElement {
	public bool IsVisuallyDown {get; private set;}
	public bool IsTouchDown {get; private set; }
	public int lastTouchFrame;
	
	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		animationDown = ValidateCalmefenSequencePlayer("Down", false);
		animationUp = ValidateCalmefenSequencePlayer("Up", false);
	}
	
	void OnEnable () {
		IsVisuallyDown = false;
		IsTouchDown = false;
		animationUp.Stop ();
		// Enabling always starts in the released look, with the Up sequence resting on its last
		// frame.
		animationUp.SampleEnd ();
		animationDown.Stop ();
	}

	public void ChangeTouchState (bool down) {
		IsTouchDown = down;
		SetVisuallyDown (down);
	}
	
	public void SetVisuallyDown (bool down) {
		if (down) {
			OnDown();
		} else {
			OnUp();
		}
	}
	
	void OnUp () {
		if (IsVisuallyDown == false) {
			return;
		}
		
		IsVisuallyDown = false;
		animationDown.Stop ();
		animationUp.Stop ();
		animationUp.SampleStart ();
		animationUp.Play ();
	}
	
	void OnDown () {
		if (IsVisuallyDown == true) {
			return;
		}
		
		IsVisuallyDown = true;
		
		animationUp.Stop ();
		animationDown.Stop (); 
		
		animationDown.SampleStart ();
		animationDown.Play ();
	}
	
	CalmefenSequencePlayer animationDown;
	CalmefenSequencePlayer animationUp;
}
