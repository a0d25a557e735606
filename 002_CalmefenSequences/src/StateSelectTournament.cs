/*
 * Shows the arena and tournament pick, with lock buttons that animate when their unlocked state
 * changes. The static factories choose which select state serves an arena or tournament id. Begin
 * wires each select button and calls PlayAnimations. PlayAnimations syncs each lock with the
 * player's unlocks and disables input while any unlock animation runs, and Update re-enables it
 * once all have stopped. Clicks and presses are ignored during those animations. A playable arena
 * loads its tournament and leads to Dojang opponent selection or to tournament progression.
 */
using UnityEngine;
using System.Collections;
using System;

public class StateSelectTournament : BaseState
{
	private static bool[] isLocked;  // static variable! will be the same for each instance

	private bool enableInputWhenNotPlayingAnimation;

	private ViewSelectTournament view;

	public StateSelectTournament()
	{
	}
	
	public static BaseState CreateSelectTournamentState(Arena arena)
	{
		// Shanghai_Night, Tanzania, USA and Rio lead to the advanced tournament, Dojang to this
		// state, and every other arena to the beginner tournament.
		switch (arena)
		{
			case Arena.Shanghai_Night:
			case Arena.Tanzania:
			case Arena.USA:
			case Arena.Rio:
				return new StateSelectTournament1<ViewSelectTournament2>((int)TournamentType.Advanced);
			case Arena.Dojang:
				return new StateSelectTournament();
			default:
				return new StateSelectTournament1<ViewSelectTournament1>((int)TournamentType.Beginner);
		}
	}
	
	public static BaseState CreateSelectTournamentState(int tournamentId)
	{
		// Any id at or above Advanced maps to the advanced tournament, and every lower id maps to
		// the beginner one.
		if (tournamentId >= (int)TournamentType.Advanced)
		{
			return new StateSelectTournament1<ViewSelectTournament2>((int)TournamentType.Advanced);
		}
		else
		{
			return new StateSelectTournament1<ViewSelectTournament1>((int)TournamentType.Beginner);	
		}
	}
	
	public override void Begin()
	{
		AudioInterface.PlayDefinedSound("MenuMusic", "PlayMenuMusic");
		base.Begin();
		if (ArenaRoot.loadedArenaRoot != null)
		{
			// A previously loaded arena is destroyed before this menu shows.
			UnityEngine.Object.Destroy(ArenaRoot.loadedArenaRoot.gameObject);
		}
		viewManager.RemoveAllActiveViews();
		view = viewManager.AddToActiveViews<ViewSelectTournament>();
		view.buttonBack.Click = GoBack;
		// Story assets show until the tutorial has been played.
		view.transformStoryAssets.gameObject.SetActive(! session.localPlayerStats.hasPlayedTutorial);
		view.Setup(session);
		Button[] buttonsSelect = view.buttonsSelect; 
		for (int i = 0; i < buttonsSelect.Length; i++)
		{
			Button button = buttonsSelect[i];
			button.ClickElement = OnClickedButton;
			button.PressedElement = OnPressedButton;
		}
		PlayAnimations();
	}

	private void PlayAnimations()
	{
		for (int i = 0; i < view.buttonsSelect.Length; i++)
		{
			Button button = view.buttonsSelect[i];
			LockButton lockButton = button as LockButton;
			if (lockButton == null)
			{
				continue;
			}
			// An arena button is playable when its arena is unlocked, and a tournament button when
			// Korea is unlocked. Any other lock button counts as not playable.
			bool isPlayable = false;
			if (button is ArenaButton)
			{
				isPlayable = this.isArenaPlayable((button as ArenaButton).arena);
			}
			if (button is TournamentButton)
			{
				isPlayable = session.localPlayerStats.GetIsArenaUnlocked(Arena.Korea);
			}
			if (lockButton.HasLock)
			{  // play unlocking animation
				// A newly unlocked lock plays forward and a newly locked one plays backward. An
				// unchanged lock snaps to the start frame if locked or the end frame if unlocked,
				// so no animation runs.
				if (lockButton.isLocked && isPlayable)
				{  // play forward
					lockButton.unlockAnimation.speed = 1f;
					lockButton.unlockAnimation.PlayFromStart();
					lockButton.isLocked = false;
				}
				else if (!lockButton.isLocked && !isPlayable)
				{  // play backwards
					lockButton.isLocked = true;
					lockButton.unlockAnimation.speed = -1f;
					lockButton.unlockAnimation.Play();
				}
				else if (lockButton.isLocked)
				{
					lockButton.unlockAnimation.SampleStart();
				}
				else
				{
					lockButton.unlockAnimation.SampleEnd();
				}
			}
		}
		// Input stays off until Update sees every unlock animation finished.
		if (isPlayingAnimation)
		{
			view.inputEnabled = false;
			enableInputWhenNotPlayingAnimation = true;
		}
	}

	private void ShowWonGamePopup()
	{
		ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, view, "winscreen.title", "winscreen.bread", "winscreen.button");
	}

	private bool isArenaPlayable(Arena arena)
	{
		return session.localPlayerStats.GetIsArenaUnlocked(arena);
	}
	
	public override void End()
	{
		view.buttonBack.Click = null;
		Button[] buttonsSelect = view.buttonsSelect;
		for (int i = 0; i < buttonsSelect.Length; i++)
		{
			Button button = buttonsSelect[i];
			button.ClickElement = null;
		}
	}
	
	private void OnPressedButton(Button button)
	{
		// Presses are ignored while unlock animations run. A press on a locked lock button rattles
		// it.
		if (this.isPlayingAnimation)
		{
			return;
		}
		if (button is LockButton)
		{
			LockButton lockButton = button as LockButton;
			if (lockButton.HasLock && lockButton.isLocked)
			{
				lockButton.rattleLockAnimation.Play();
			}
		}
	}

	private void OnClickedButton(Button button)
	{
		if (this.isPlayingAnimation)
		{
			return;
		}
		if (button is ArenaButton)
		{
			this.OnClickedArena(button as ArenaButton);
		}
		if (button is TournamentButton)
		{
			int tournamentId = (button as TournamentButton).TournamentId;
			// A locked tournament only plays the locked sound. An unlocked one opens its
			// tournament's select state.
			if ((button as LockButton).isLocked)
			{
				AudioInterface.PlaySound("gui_TournamentLocked");
			}
			else
			{
				session.GotoState(StateSelectTournament.CreateSelectTournamentState(tournamentId), true);
			}
		}
	}
	
	private void OnClickedArena(ArenaButton button)
	{
		Arena arena = button.arena;
		if (!this.isArenaPlayable(arena))
		{
			AudioInterface.PlaySound("gui_TournamentLocked");
			return;
		}
		this.StartArena(arena);
	}
	
	private void StartArena(Arena arena)
	{
		AudioInterface.PlaySound("gui_Button");
		// The tournament is loaded with the base arena before any night swap. The swapped arena is
		// used only for audio effects and the next state.
		session.tournament = Tournament.Load(arena, session.localPlayerStats.GetUserAvatarDefinition());
		if (GetIsNight())
		{
			// Only Iran, Mexico and Korea have night variants. Every other arena keeps its own
			// value.
			switch (arena)
			{
			case Arena.Iran:
				arena = Arena.Iran_Night;
				break;
			case Arena.Mexico:
				arena = Arena.Mexico_Night;
				break;
			case Arena.Korea:
				arena = Arena.Korea_Night;
				break;
			default:
				break;
			}
		}
		AudioInterface.GenericAction("SetAudioEffects", arena);
		if (arena == Arena.Dojang)
		{
			BaseState state = new StateSelectDojanOpponent();
			session.GotoState(state, true);
		}
		else
		{
			BaseState state = new StateTournamentProgression(arena, StateTournamentProgression.ProgressResult.Nothing);
			session.GotoState(state, true);
		}
	}
	
	private bool GetIsNight()
	{
		// Night is a coin flip: Random.value is below 0.5 about half the time.
		return UnityEngine.Random.value < 0.5f;
	}

	private bool isPlayingAnimation
	{
		get
		{
			// True while any lock button's unlock animation is playing. Buttons that are not lock
			// buttons, or that have no animation, are skipped.
			Button[] buttonsSelect = view.buttonsSelect;
			for (int i = 0; i < buttonsSelect.Length; i++)
			{
				Button button = buttonsSelect[i];
				LockButton lockButton = button as LockButton;
				if (lockButton != null && lockButton.unlockAnimation != null && lockButton.unlockAnimation.isPlaying)
				{
					return true;
				}
			}
			return false;
		}
	}
	
	public override void Update()
	{
		base.Update();
		if (enableInputWhenNotPlayingAnimation && !isPlayingAnimation)
		{
			enableInputWhenNotPlayingAnimation = false;
			view.inputEnabled = true;
		}
	}
	
	public override void GoBack()
	{
		// Back is ignored during unlock animations or while input is off.
		if (isPlayingAnimation || !view.inputEnabled)
		{
			return;
		}
		AudioInterface.PlaySound("gui_Button");
		session.GotoState(new StateHome(StateHome.State.Default), true);
	}

	public override System.Collections.Generic.IList<Hello.Dependency.IDependency> GetDependencies()
	{
		System.Collections.Generic.List<Hello.Dependency.IDependency> list = new System.Collections.Generic.List<Hello.Dependency.IDependency>();
		list.Add(new DependencyViewManager(session));
		return list;
	}
}
