/*
 * Shows the tournament bracket for session.tournament. Begin switches audio to ambience and
 * creates and saves a new tournament when entered from the menu with none in progress. It then
 * builds the view, which plays a win or lose animation that returns to selection, or else updates
 * the bracket. The arena cameras are turned off at once, and Update switches to the menu camera
 * when the view starts hiding. Next starts the following match, subject to premium or keys.
 */
using Hello.Dependency;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// state state for showing you how good at life you are
/// </summary>
public class StateTournamentProgression : BaseState
{
	/// <summary>
	/// The result of the previous match. Nothing means the state was entered from the menu.
	/// </summary>
	public enum ProgressResult
	{
		Nothing,
		
		Winner,
		WonMatch,
		Loser
	}

	private ProgressResult progression;
	private TkdGameRunner runner;
	private ViewTournamentProgression viewTournamentProgression;
	private Arena arena;
	// try to avoid ugly pop in
	private bool enableArenaCameras;
	
	int lastTouchCount = 0;
	
	public StateTournamentProgression(Arena arena, ProgressResult progression = ProgressResult.Nothing)
	{
		this.progression = progression;
	}
	
	public override void Begin ()
	{
		AudioInterface.GenericAction("SetAmbienceToTournament");
		AudioInterface.FadeOutChannel("Music");
		AudioInterface.PlayDefinedSound("Ambience", "PlayAmbience", session.tournament.arena);
		// The progression sound plays only after a won match.
		if(progression == ProgressResult.WonMatch)
		{
			AudioInterface.PlaySound("gui_TournamentProgression");
		}
		
		bool isCreatingNewTournament = false;
		
		// Only entry from the menu creates a tournament. A match result never replaces one already
		// in progress.
		if(!session.tournament.isInProgress && progression == ProgressResult.Nothing)
		{
			Debug.Log("Creating new tournament! " + session.tournament);
			isCreatingNewTournament = true;

			// The opponent database is asked with a count of 8 and the user's avatar for this
			// arena.
			session.tournament.CreateNewTournament(
                OpponentDatabase.Instance.GetRandomAndUser(session.tournament.arena, 8, session.localPlayerStats.GetUserAvatarDefinition()));
			
			// Saved right away so the new bracket is stored before any match.
			session.tournament.Save();
		}
		
		viewManager.RemoveAllActiveViews();

		viewTournamentProgression = viewManager.AddToActiveViews<ViewTournamentProgression>();
		viewTournamentProgression.buttonBack.Click = GoBack;
		viewTournamentProgression.buttonNext.Click = OnClickedNext;
		viewTournamentProgression.SetArena(session.tournament.arena);
		
		if(progression == ProgressResult.Loser)
		{
			// During the win or lose animation input stays off. Its callback returns to tournament
			// selection.
			viewTournamentProgression.inputEnabled = false;
			viewTournamentProgression.PlayLoseAnimation(GotoSelectTournament);
		}
		else if(progression == ProgressResult.Winner)
		{
			viewTournamentProgression.inputEnabled = false;
			viewTournamentProgression.PlayWinAnimation(GotoSelectTournament);
		}
		else
		{
			viewTournamentProgression.inputEnabled = true;
			// isCreatingNewTournament tells the tree whether this bracket was just made.
			viewTournamentProgression.UpdateTree(session.tournament.tree, progression, isCreatingNewTournament);
		}

        // The menu camera is not enabled until Update sees the view hiding.
        ArenaRoot.loadedArenaRoot.DisableCameras();
		enableArenaCameras = true;
	}
	
	private void GotoSelectTournament()
	{
        session.GotoState(StateSelectTournament.CreateSelectTournamentState(session.tournament.arena));
	}
	
	public override void Update ()
	{
		base.Update ();
		
		if(enableArenaCameras)
		{
			// Polled every frame. The switch runs once, the first time the view is hiding.
			if(viewManager.GetView<ViewTournamentProgression>().state == View.State.HIDING)
			{
				enableArenaCameras = false;
				ArenaRoot.loadedArenaRoot.SetInGame(false);
			}
		}
	}
	
	public override void End ()
	{
		ViewTournamentProgression view = viewManager.GetView<ViewTournamentProgression>();
		view.buttonBack.Click = null;
		view.buttonNext.Click = null;
	}

	public override void GoBack ()
	{
		if(viewManager.GetView<ViewTournamentProgression>().inputEnabled == false) return;

		AudioInterface.PlaySound("gui_Button");
		
		session.GotoState(StateSelectTournament.CreateSelectTournamentState(session.tournament.arena));
	}
		
	private void OnClickedNext()
	{
		// Once the tournament is won, Next does nothing.
		if(session.tournament.isWon)
		{
			// this is just a display screen no need to do anythin
			return;
		}
		
		AudioInterface.PlaySound("gui_ButtonConfirm");

		session.tournament.Save();
		
        // Premium skips the key check. With zero or fewer keys, the buy-or-ads popup opens, and
        // play continues only if premium was bought or keys were earned.
        if (session.hasPremium)
        {
            ChooseOpponentAndGotoPreGame(session.tournament.GetNextMatchOpponent());
        }
        else if (session.localPlayerStats.keys <= 0)
        {
			ViewChooseBuyGameOrAdsPopup.ShowPopup(viewManager, viewTournamentProgression,
			                                      "select.tournament.buygame.title",
			                                      "select.tournament.buygame.bread",
			                                      "singletournament", session, (bool bought_premium, int earned_keys) =>
			                                      {
				                                      	if(bought_premium || earned_keys > 0)
				                                      	{
															ChooseOpponentAndGotoPreGame(session.tournament.GetNextMatchOpponent());
														}
			});
		}
		else
        {
            ChooseOpponentAndGotoPreGame(session.tournament.GetNextMatchOpponent());
        }
    }

    void ChooseOpponentAndGotoPreGame(OpponentDefinition opponent)
    {
        // A solo game against the next bracket opponent in the tournament's arena.
        session.gameDefinition = new GameDefinition()
        {
         gameMode = GameMode.Solo,
         opponent = opponent,
         player = session.localPlayerStats.GetUserAvatarDefinition(),
         arena = session.tournament.arena
        };

        session.GotoState(new StatePreGame());
    }

	public override IList<IDependency> GetDependencies()
	{
		List<IDependency> dependencies = new List<IDependency>();
		dependencies.Add(new DependencyViewManager(session));
		// Unlike tournament selection, this state also depends on the arena being loaded.
		dependencies.Add(new DependencyArena(session.tournament.arena));
		return dependencies;
	}
}
