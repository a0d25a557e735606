/*
 * Shows one tournament bracket match: the winners of its two feeder matches, a lose mark over the
 * loser, and an active highlight for the current user's match. Lose marks either appear at once or
 * are revealed after a delay set by the match index. The delay runs through a ChainReactionRunner
 * added to this GameObject.
 */
using Hello;
using Hello.Validation;
using UnityEngine;
using RenvaTra.Modules.StoreModules;
using CalmefenSequences;
using System;


public class TournamentMatchComponent : ValidatableGUIElement {
	tk2dTextMesh textOpponentA;
	tk2dTextMesh textOpponentB;
	CalmefenSequencePlayer animOpponentALose;
	CalmefenSequencePlayer animOpponentBLose;
	CalmefenSequencePlayer animActive;
	CalmefenSequencePlayer animAdvance;

	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		textOpponentA = GetElement<tk2dTextMesh>("*/OpponentA");
		textOpponentB = GetElement<tk2dTextMesh>("*/OpponentB");
		animOpponentALose = ValidateCalmefenSequencePlayer("OpponentALose", false);
		animOpponentBLose = ValidateCalmefenSequencePlayer("OpponentBLose", false);
		animActive = ValidateCalmefenSequencePlayer ("Active", true);
		animAdvance = ValidateCalmefenSequencePlayer ("Advance", true);
	}

	public void SetMatchAndAnimate (TournamentMatch match, int index, float interval, bool advance) {
		// Both lose marks are reset and hidden first, so a match without a winner shows none.
		DisableLoseAnimations();
		
		// If either feeder match is missing, the match keeps its previous texts and no highlight
		// is touched.
		if (match.PreMatchA == null || match.PreMatchB == null) {
			return;
		}
		
		// A feeder without a winner yet shows the localized unknown-player phrase.
		if (match.PreMatchA.Winner == null) {
			textOpponentA.text = Globalizer.GetLocalizedPhrase("tournament.unknown.player");
		} else {
			textOpponentA.text = match.PreMatchA.Winner.firstName;
		}
		
		if (match.PreMatchB.Winner == null) {
			textOpponentB.text = Globalizer.GetLocalizedPhrase("tournament.unknown.player");
		} else {
			textOpponentB.text = match.PreMatchB.Winner.firstName;
		}
		
		
		
		if (match.Winner != null) {
			if (match.isWinnerA) {
				PlayLose (animOpponentBLose, index, interval, advance);
			} else {
				PlayLose (animOpponentALose, index, interval, advance);
			}
		}
		
		if (animActive != null) {
			if (match.isCurrentUserMatch) {
				animActive.SampleStart ();
	
				// When advancing, the Advance sequence plays first and Active starts from its
				// completion callback.
				if (advance) {
					animAdvance.SampleStart ();
					animAdvance.Play(delegate () {
						animActive.Play ();
					});
				} else {
					animActive.Play ();
				}
			} else {
				// For other matches, Advance rests at its first frame.
				animAdvance.SampleStart ();
			}
		}
	}
	
	public void SetAlphaOnOpponentTexts (float alpha) {
		textOpponentA.SetAlpha (alpha);
		textOpponentB.SetAlpha (alpha);
	}
	
	void DisableLoseAnimations () {
		animOpponentALose.SampleStart();
		animOpponentBLose.SampleStart();
		animOpponentALose.gameObject.SetActive(false);
		animOpponentBLose.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// If play is false the mark jumps to its end and shows at once.
	/// </summary>
	void PlayLose (CalmefenSequencePlayer anim, int index, float interval, bool play) {
		if (!play) {
			anim.SampleEnd();
			anim.gameObject.SetActive(true);
			return;
		}
		
		float delay = 0;
		
		// E.g. with interval 0.5, index 5 waits 0.5, index 1 waits 2, index 2 waits 2.5 and index
		// 0 waits 3.5.
		if (index >= 3) {
			delay = (index - 4)* interval;
		} else if (index > 0) {
			delay = 4 * interval + (index - 1) * interval;
		} else {
			delay = 7 * interval;
		}
		
		if (anim == null) {
			return;
		}
		DelayedCall (delay, delegate () {
			anim.gameObject.SetActive(true);
			anim.SampleStart();
			anim.Play();
		});
	}
	
	void DelayedCall (float delay, Action callback) {
		// Each call adds a separate ChainReactionRunner that holds a delay followed by the
		// callback and is flagged RemoveWhenEmpty.
		ChainReactionRunner runner = gameObject.AddComponent<ChainReactionRunner>();
		runner.chain.AddDelay (delay);
		runner.chain.AddAction (callback);
		runner.RemoveWhenEmpty = true;
	}
}
