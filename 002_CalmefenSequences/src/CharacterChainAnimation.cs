/*
 * Controls a character's chain with two sequences: a rattle for clicks while locked, and an unlock
 * sequence that can also be sampled still to show a locked or unlocked pose.
 */
using Hello.Validation;
using CalmefenSequences;
using UnityEngine;

public class CharacterChainAnimation : ValidatableGUIElement {
	CalmefenSequencePlayer ClickedLocked;
	CalmefenSequencePlayer UnlockChain;
	CalmefenSequencePlayer player;
	
	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		ClickedLocked = ValidateCalmefenSequencePlayer ("ClickedLocked", true);
		UnlockChain = ValidateCalmefenSequencePlayer ("UnlockChain", true);
	}

	/// <summary>
	/// Stops any running unlock sequence and, without playing it, snaps it to its first frame when
	/// locked or its last frame when unlocked.
	/// </summary>
	public void Setup (bool isLocked) {
		if (UnlockChain == null) {
			return;
		}
		
		UnlockChain.Stop ();
		if (isLocked) {
			UnlockChain.SampleStart ();
		} else {
			UnlockChain.SampleEnd ();
		}
	}
	
	public void RattleChain () {
		if (ClickedLocked == null) {
			return;
		}
		
		ClickedLocked.Stop ();
		ClickedLocked.SampleStart ();
		ClickedLocked.Play ();
	}

	public void Unlock () {
		if (UnlockChain == null) {
			return;
		}
		
		UnlockChain.Stop ();
		UnlockChain.SampleStart ();
		UnlockChain.Play ();
	}
}
