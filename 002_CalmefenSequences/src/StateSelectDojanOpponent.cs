/*
 * Runs the opponent pick for the Dojang arena. Begin creates a tournament of four random Dojang
 * opponents plus the user when none is in progress. The view reports clicked opponents through
 * ClickedOpponent. A pick builds a GameDefinition and moves to the pre-game state, unless the
 * opponent needs premium or a key the player lacks. Update switches the loaded arena out of
 * in-game mode once the view is showing.
 */
using UnityEngine;
using System;

public class StateSelectDojanOpponent : BaseState
{
	private ViewSelectDojanOpponent view;
	private bool enableArenaCameras;

	public StateSelectDojanOpponent()
	{
	}

	public override void Begin()
	{
		if (!session.tournament.isInProgress)
		{
			session.tournament.CreateNewTournament(OpponentDatabase.Instance.GetRandomAndUser(Arena.Dojang, 4, session.localPlayerStats.GetUserAvatarDefinition()));
		}
		viewManager.RemoveAllActiveViews();
		view = viewManager.AddToActiveViews<ViewSelectDojanOpponent>();
		view.buttonBack.Click = GoBack;

		view.ClickedOpponent = OnClickedOpponent;
		
		if (session.localPlayerStats.hasCompletedTutorial)
		{
			// The exclamation marker stays visible until the tutorial is completed.
			view.ExclamationSprite.gameObject.SetActive(false);
		}
		
		view.EnableDojanSelectOpponentButtons();

		// The arena cameras are switched off only once the view is SHOWING; see Update.
		enableArenaCameras = true;
	}
	
	public override void Update()
	{
		base.Update();

		if (enableArenaCameras && viewManager.GetView<ViewSelectDojanOpponent>().state == View.State.SHOWING)
		{
			enableArenaCameras = false;
			ArenaRoot.loadedArenaRoot.SetInGame(false);
		}
	}

	public override void End()
	{
		ViewSelectDojanOpponent viewSelectDojanOpponent = viewManager.GetView<ViewSelectDojanOpponent>();
		viewSelectDojanOpponent.buttonBack.Click = null;
		viewSelectDojanOpponent.ClickedOpponent = null;
	}

	public override void GoBack()
	{
		AudioInterface.PlaySound("gui_Button");
		session.GotoState(StateSelectTournament.CreateSelectTournamentState(Arena.Dojang), true);
	}

	private void OnClickedOpponent(OpponentDefinition opponent)
	{
		AudioInterface.PlaySound("gui_Button");

		ChooseOpponentAndGotoPreGame(opponent);
	}

	private void ChooseOpponentAndGotoPreGame(OpponentDefinition opponent)
	{
		// Opponents above difficulty 1 need premium or at least one key. Without either, the
		// buy-or-ads popup is shown and the screen stays as it is.
		if ( opponent.difficulty > 1f && ! session.hasPremium && session.localPlayerStats.keys <= 0 )
		{
			ViewChooseBuyGameOrAdsPopup.ShowPopup(
				viewManager, 
				view, 
				"select.dojang.buygame.title", 
				"select.dojang.buygame.bread", 
				"dojang",
				session,
				(bool got_premium, int earned_keys) =>
				{
				} 
				);
			return;
		}

		Debug.Log("ChooseOpponentAndGotoPreGame");
		AudioInterface.GenericAction("StopMusic");
		// A difficulty of exactly 1 selects the tutorial.
		GameMode gameMode = opponent.difficulty == 1f ? GameMode.Tutorial : GameMode.Solo;
		session.gameDefinition = new GameDefinition
		{
			player = session.localPlayerStats.GetUserAvatarDefinition(),
			opponent = opponent,
			gameMode = gameMode,
			arena = Arena.Dojang
		};

		session.GotoState(new StatePreGame(), true);
	}

	public override System.Collections.Generic.IList<Hello.Dependency.IDependency> GetDependencies()
	{
		System.Collections.Generic.List<Hello.Dependency.IDependency> list = new System.Collections.Generic.List<Hello.Dependency.IDependency>();
		list.Add(new DependencyViewManager(session));
		// The Dojang arena is a dependency of this state, which is what Update later switches out
		// of in-game mode.
		list.Add(new DependencyArena(Arena.Dojang));
		return list;
	}
}
