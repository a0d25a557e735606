/*
 * Final tutorial action: it swaps the Next button for an OK button that disposes the game runner
 * and returns home, hides the pause button while active, and marks the tutorial completed.
 */
using UnityEngine;

public class CompleteTutorial : TutorialAction 
{
	public override void Activate(ViewManager vm) 
	{
		vm.GetView<ViewTutorial>().ShowNextButton(true);
		vm.GetView<ViewTutorial>().ShowOkButtonInsteadOfNext(OnClickedOk);
		vm.GetView<ViewHud>().buttonPause.gameObject.SetActive(false);

		// Saving and analytics reporting happen only on the first completion, so replaying the
		// tutorial doesn't repeat them.
		if (!this.session.localPlayerStats.hasCompletedTutorial) {
			this.session.localPlayerStats.hasCompletedTutorial = true;
			this.session.localPlayerStats.Save();

			GoogleAnalyticsTkd.TutorialComplete();
		}
	}

	private void OnClickedOk()
	{
		Debug.Log("Goto home");
		if (session.stateGame != null && session.stateGame.Runner != null) {
			session.stateGame.Runner.Dispose();
		}
		session.GotoState(new StateHome(StateHome.State.Default), true);
	}

	public override void Deactivate(ViewManager vm)
	{
		vm.GetView<ViewHud>().buttonPause.gameObject.SetActive(true);
	}
}
