/*
 * Shows the end-of-match result and records the outcome. Begin sets up the view, plays a fanfare
 * and updates win/loss stats; single player also updates tournament progress and arena unlocks. It
 * then sets both avatars playing a loading-screen animation. Players are read from the runner's
 * confirmed state, and the button handlers lead to home, dojang opponent selection or tournament
 * progression. End disposes the runner unless a handler already did, and detaches the button
 * handlers.
 */
using Hello;
using Hello.Dependency;
using System;
using System.Collections;
using System.Collections.Generic;
using tkd;
using tkd.State.Arena;
using UnityEngine;

public partial class StateScoreBoard : BaseState
{
    private ViewResult view;
    private TkdGameRunner runner;

    /// <summary>
    /// Set by ClickDance from the chosen button index, truncated to a byte.
    /// </summary>
    private byte danceNumber;
    /// <summary>
    /// Set to true by OnClickedReplayInDojan.
    /// </summary>
    private bool replayPressed = false;
    private bool danceSelected = false;

    public StateScoreBoard(TkdGameRunner gameRunner)
        : base()
    {
        runner = gameRunner;
    }

    /// <summary>
    /// Pointers into the runner's confirmed state. The opponent index is 1 - localPlayerIndex, so
    /// with two players local 0 gives opponent 1.
    /// </summary>
    private unsafe Player* localPlayer { get { return runner.confirmedState.Player(runner.localPlayerIndex); } }
    private unsafe Player* opponentPlayer { get { return runner.confirmedState.Player(1 - runner.localPlayerIndex); } }

    public override void Begin()
    {
        SetupView();
        AudioInterface.PlaySound("gui_RoundResultFanfare");

        if (session.gameDefinition.gameMode == GameMode.Multi)
        {
            HandleNetwork();
        }
        else
        {
            HandleSinglePlayer();
        }

        FocusCameraOnWinner();

        MakeAvatarControllersPlayIdle();
    }

    private void MakeAvatarControllersPlayIdle()
    {
        // Exactly two avatar slots are handled.
        for (int i = 0; i < 2; ++i)
        {
            var avatar = runner.gameConfig.arenaConfig.GetAvatarNew(i).userToken as TkdAvatarNew;
            var avatarController = avatar.gameObject.GetComponent<AvatarController>();

            avatarController.enabled = true;
            // The start offset of i * 24 starts the two avatars at different points of the same
            // clip. Each avatar's playback rate is randomized to a value between 59 and 61 fps.
            avatarController.Play("AvatarMale01@CharacterLoadingScreen01", i * 24);
            avatarController.FramesPerSecond = 59f + UnityEngine.Random.value * 2f;
        }
    }

    private void ClickedOkInDisconnectView()
    {
        // Records a disconnect event, then disposes the runner and nulls it so that End's null
        // check skips a second Dispose.
        GoogleAnalyticsTkd.Disconnected("ScoreBoard");
        runner.Dispose();
        runner = null;
        session.GotoState(new StateHome(StateHome.State.Default), immediate: true);
    }

    private void FocusCameraOnWinner()
    {
    }

    private void HandleSinglePlayer()
    {
        // A win marks the match won, simulates the rest of the tournament and saves. If that wins
        // the tournament, two separate if-chains unlock the next arena. One chain runs Iran (or
        // Iran_Night) to Mexico to Korea, and Korea sets tournament 1 won. The other runs USA to
        // Shanghai_Night to Tanzania to Rio, and Rio sets tournament 2 won.
        if (isLocalPlayerWinner)
        {
            session.localPlayerStats.wonSinglePlayer++;
            session.localPlayerStats.Save();
            session.tournament.SetMatchWonByUserAndSimulateRest();
            session.tournament.Save();

            if (session.tournament.isWon)
            {
                GoogleAnalyticsTkd.TournamentChampion(session.tournament.arena);
                if (session.tournament.arena == Arena.Iran || session.tournament.arena == Arena.Iran_Night)
                {
                    session.localPlayerStats.Unlock(Arena.Mexico, true);
                    session.localPlayerStats.Save();

                }
                else if (session.tournament.arena == Arena.Mexico || session.tournament.arena == Arena.Mexico_Night)
                {
                    session.localPlayerStats.Unlock(Arena.Korea, true);
                    session.localPlayerStats.Save();

                }
                else if (session.tournament.arena == Arena.Korea || session.tournament.arena == Arena.Korea_Night)
                {
                    session.localPlayerStats.SetWonTournament(1, true);
                    session.localPlayerStats.Save();

                }
                if (session.tournament.arena == Arena.USA)
                {
                    session.localPlayerStats.Unlock(Arena.Shanghai_Night, true);
                    session.localPlayerStats.Save();
                }
                else if (session.tournament.arena == Arena.Shanghai_Night)
                {
                    session.localPlayerStats.Unlock(Arena.Tanzania, true);
                    session.localPlayerStats.Save();

                }
                else if (session.tournament.arena == Arena.Tanzania)
                {
                    session.localPlayerStats.Unlock(Arena.Rio, true);
                    session.localPlayerStats.Save();

                }
                else if (session.tournament.arena == Arena.Rio)
                {
                    session.localPlayerStats.SetWonTournament(2, true);
                    session.localPlayerStats.Save();

                }
            }
        }
        else
        {
            // A loss replaces the tournament with a new one for the same arena, so progress in it
            // starts over.
            session.localPlayerStats.lostSinglePlayer++;
            session.localPlayerStats.Save();
            GoogleAnalyticsTkd.TournamentEliminated(session.tournament.arena);
            session.tournament = new Tournament(session.tournament.arena);
            session.tournament.Save();
        }

        
    }

    private void HandleNetwork()
    {
        if (isLocalPlayerWinner)
        {
            session.localPlayerStats.wonMultiPlayer++;
            session.localPlayerStats.Save();
        }
        else
        {
            session.localPlayerStats.lostMultiPlayer++;
            session.localPlayerStats.Save();
        }
    }

    private void OnAnimationComplete()
    {
        view.inputEnabled = true;
    }

    private void ClickDance(int index)
    {
        // The dance buttons are hidden only for the winner, but the selection is recorded either
        // way.
        if (isLocalPlayerWinner)
        {
            view.danceButtons.ForEach(x => { x.gameObject.SetActive(false); });
        }

        danceSelected = true;
        danceNumber = (byte)index;
    }

    private void OnClickedReplayInDojan()
    {
        AudioInterface.PlaySound("gui_Button");
        replayPressed = true;
    }

    private void TriedToReplayButWasNotAllowed()
    {
        AudioInterface.PlaySound("gui_Button");
        // Goes home in the state that shows the buy popup.
        session.GotoState(new StateHome(StateHome.State.ShowBuyPopupFromGame), immediate: true);
    }

    private void OnClickedHomeInNetwork()
    {
        AudioInterface.PlaySound("gui_Button");
        session.GotoState(new StateHome(StateHome.State.Default), immediate: true);
    }

    private void OnClickedOKInSinglePlayer()
    {
        AudioInterface.PlaySound("gui_Button");
        var wonTheMatch = isLocalPlayerWinner;

        // Dojang is checked first and does not use tournament progression. isWon is checked before
        // wonTheMatch, so a match that wins the tournament leads to Winner rather than WonMatch.
        if(session.tournament.arena == Arena.Dojang)
        {
            session.GotoState(new StateSelectDojanOpponent(), immediate: true);
        }
        else if (session.tournament.isWon)
        {
            session.GotoState(new StateTournamentProgression(session.tournament.arena, StateTournamentProgression.ProgressResult.Winner), immediate: true);
        }
        else if (wonTheMatch)
        {
            session.GotoState(new StateTournamentProgression(session.tournament.arena, StateTournamentProgression.ProgressResult.WonMatch), immediate: true);
        }
        else
        {
            session.GotoState(new StateTournamentProgression(session.tournament.arena, StateTournamentProgression.ProgressResult.Loser), immediate: true);
        }
    }

    public override void End()
    {
        // Runner may already be null if ClickedOkInDisconnectView disposed it.
        if (runner != null) runner.Dispose();
        runner = null;

        // Resets the result animation and clears the click handlers so these buttons no longer
        // call into this ended state.
        view.resultWin.SampleStart();
        view.buttonHome.Click = null;
        view.buttonOK.Click = null;
        view.buttonOKDojang.Click = null;
    }

    public override void GoBack()
    {
        // Back is ignored until inputEnabled is set, which OnAnimationComplete does. After that,
        // back behaves like the mode's own home or OK button.
        if (!view.inputEnabled) { return; }

        if (session.gameDefinition.gameMode == GameMode.Multi)
        {
            OnClickedHomeInNetwork();
        }
        else
        {
            OnClickedOKInSinglePlayer();
        }
    }

    public override IList<IDependency> GetDependencies()
    {
        List<IDependency> dependencies = new List<IDependency>();
        dependencies.Add(new DependencyViewManager(session));
        return dependencies;
    }
}
