/*
 * Menu state for picking an arena or tournament. Begin destroys any loaded arena, replaces the
 * views with view type T and wires the button callbacks. PlayAnimations then brings each lock
 * button's animation in line with the player's unlock status, and plays the won-tournament
 * animation the first time. While any of these animations plays, input is disabled and clicks are
 * ignored. Update turns input back on once they finish. Clicks start an arena, randomly at night,
 * or switch to another tournament's selection state.
 */
using Hello.Dependency;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// shows tournament 1
/// </summary>
public class StateSelectTournament1<T> : BaseState where T : ViewSelectTournament1
{
	/// <summary>
	/// Set when input was turned off for animations. Update clears it and restores input once
	/// nothing is playing.
	/// </summary>
	private bool enableInputWhenNotPlayingAnimation;
	private T view;
	private int tournamentId;
	
	public StateSelectTournament1(int tournamentId)
	{
		this.tournamentId = tournamentId;
	}
	
	public override void Begin ()
	{	
		AudioInterface.PlayDefinedSound("MenuMusic", "PlayMenuMusic");
		
		base.Begin();

		if (ArenaRoot.loadedArenaRoot)
		{
			// Removes the arena left by a previous state before the menu views are shown.
			Object.Destroy(ArenaRoot.loadedArenaRoot.gameObject);
		}
		
		viewManager.RemoveAllActiveViews();

		view = viewManager.AddToActiveViews<T>();
		
		view.buttonBack.Click = GoBack;
		view.Setup(session);
		
		foreach(Button button in view.buttonsSelect)
		{
			// A press only rattles a locked arena. A click is what acts.
			button.ClickElement = OnClickedButton;
			button.PressedElement = OnPressedButton;
		}
		
		PlayAnimations();
	}
	
	private void PlayAnimations()
	{
        for (int i = 0; i < view.buttonsSelect.Length; i++)
        {
            LockButton lockButton = view.buttonsSelect[i] as LockButton;

            if (lockButton == null) continue;

            // Arena buttons are playable when their arena is unlocked. Tournament buttons are
            // playable once Korea is unlocked. Any other lock button stays unplayable.
            bool playable = false;
            bool isKorea = false;

            if (view.buttonsSelect[i] is ArenaButton)
            {
                playable = isArenaPlayable(((ArenaButton)view.buttonsSelect[i]).arena);
                isKorea = ((ArenaButton) view.buttonsSelect[i]).arena == Arena.Korea;
            }
            if (view.buttonsSelect[i] is TournamentButton)
            {
                playable = session.localPlayerStats.GetIsArenaUnlocked(Arena.Korea);
            }

            // Four cases compare the stored isLocked with the current status. If locked but now
            // playable, the unlock animation plays forward. If unlocked but no longer playable, it
            // plays backwards. If it is still locked, the first frame is shown. If it is still
            // unlocked, the last frame is shown.
            if(lockButton.HasLock)
            {
                if (lockButton.isLocked && playable)
                {
                    lockButton.unlockAnimation.speed = 1;
                    // Play unlock animation then enable
                    if (isKorea)
                    {
                        // Unlocking Korea also passes the tournament-2 story popup as the
                        // animation callback.
                        lockButton.unlockAnimation.PlayFromStart(ShowTournament2IsUnlocked);
                    }
                    else
                    {
                        lockButton.unlockAnimation.PlayFromStart();
                    }

                    lockButton.isLocked = false;
                }
                else if (lockButton.isLocked == false && playable == false)
                {
                    // Play lock animation then show ye be locked
                    lockButton.isLocked = true;
                    // Speed -1 runs the unlock animation in reverse to show the button locking.
                    lockButton.unlockAnimation.speed = -1;
                    lockButton.unlockAnimation.Play();
                }
                else if (lockButton.isLocked)
                {
                    // Sample locked button and dont activate
                    lockButton.unlockAnimation.SampleStart();
                }
                else
                {
                    lockButton.unlockAnimation.SampleEnd();
                }
            }
        }
		
		// On the first visit after winning, the flag is saved before the animation, so the popup
		// is offered only once. Later visits jump to the end frame. If the tournament is not won,
		// the start frame is shown.
		if(session.localPlayerStats.GetWonTournament(tournamentId))
		{	
			if(!session.localPlayerStats.GetHasPlayedWonTournament(tournamentId))
			{
				session.localPlayerStats.SetHasPlayedWonTournament(tournamentId, true);
				session.localPlayerStats.Save();
				view.winGame.Stop();
				view.winGame.PlayFromStart(ShowWonGamePopup);
			}
			else
			{
				view.winGame.Stop();
				view.winGame.SampleEnd();
			}
		}
		else
		{
			view.winGame.Stop();
			view.winGame.SampleStart();
		}
		
		// Checked after every animation above has been started or sampled.
		if(isPlayingAnimation)
		{
			view.inputEnabled = false;
			enableInputWhenNotPlayingAnimation = true;
		}
	}

    private void ShowTournament2IsUnlocked()
    {
        var key = "tournament2.unlocked";
        ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, view, key + ".title", key + ".bread", key + ".button");
    }

	private void ShowWonGamePopup()
	{
        // For tournamentId 1 the keys become "winscreen1.title", "winscreen1.bread" and
        // "winscreen1.button".
        string key = "winscreen" + tournamentId;
        ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, view, key + ".title", key + ".bread", key + ".button");
	}
	
	private bool isArenaPlayable(Arena arena)
	{
        return this.session.localPlayerStats.GetIsArenaUnlocked(arena);
	}

	public override void End()
	{			
		view.buttonBack.Click = null;

		foreach(Button button in view.buttonsSelect)
		{
			button.ClickElement = null;
		}
	}
	
	private void OnPressedButton(Button button)
	{
		// Presses are ignored while any lock or win animation is playing.
		if(isPlayingAnimation) return;

        if (button is ArenaButton)
        {
            ArenaButton arenaButton = button as ArenaButton;
            if (arenaButton.HasLock && isArenaPlayable(arenaButton.arena) == false)
            {
                arenaButton.rattleLockAnimation.Play();
            }
        }
	}
	
	private void OnClickedButton(Button button)
	{
		if(isPlayingAnimation) return;

		if(button is ArenaButton){ OnClickedArena(button as ArenaButton); }
		if(button is TournamentButton)
		{
			int tournamentId = ((TournamentButton)button).TournamentId;
			// The tournament button's own id picks the next selection state.
			session.GotoState(StateSelectTournament.CreateSelectTournamentState(tournamentId));
		}
	}
	
	void OnClickedArena(ArenaButton button)
	{
		Arena arena = button.arena;

		if(isArenaPlayable(arena) == false) 
		{
			// A locked arena only plays a sound and stays in this state.
			AudioInterface.PlaySound("gui_TournamentLocked");
		}
		else
		{ 
			StartArena(arena); 
		}
	}	
	
	private void StartArena(Arena arena)
	{
		AudioInterface.PlaySound("gui_Button");
		
		// With a 50% chance, Iran, Mexico and Korea switch to their night variants. Other arenas
		// are unchanged.
		if(GetIsNight())
		{
			switch(arena)
			{
				case Arena.Iran: arena = Arena.Iran_Night; break;
				case Arena.Mexico: arena = Arena.Mexico_Night; break;
				case Arena.Korea: arena = Arena.Korea_Night; break;
			}
		}
		
		// Loads with the possibly night-mapped arena. Dojang is never remapped, so the check below
		// still matches it.
		session.tournament = Tournament.Load(arena, session.localPlayerStats.GetUserAvatarDefinition());
		AudioInterface.GenericAction("SetAudioEffects", arena);

        if (arena == Arena.Dojang)
        {
            session.GotoState(new StateSelectDojanOpponent());
        }
        else
        {
		    session.GotoState(new StateTournamentProgression(arena, StateTournamentProgression.ProgressResult.Nothing));
        }
	}
	
	bool GetIsNight()
	{
		return Random.value < 0.5f;
	}
	
	/// <summary>
	/// True while any lock button's unlock animation or the win animation is playing.
	/// </summary>
	bool isPlayingAnimation
	{
		get
		{
			foreach(Button button in view.buttonsSelect)
			{
                LockButton lockButton = button as LockButton;
				if(lockButton != null)
				{
                    if (lockButton.unlockAnimation != null && lockButton.unlockAnimation.isPlaying)
					{
						return true;
					}
				}
			}
			return view.winGame.isPlaying;
		}
	}
	
	public override void Update()
	{
		base.Update();
		
		if(enableInputWhenNotPlayingAnimation && !isPlayingAnimation)
		{
			enableInputWhenNotPlayingAnimation = false;
			view.inputEnabled = true;
		}
	}
	
	public override void GoBack ()
	{
		// Back does nothing while animating or while input is disabled.
		if(isPlayingAnimation || view.inputEnabled == false) return;
		
		AudioInterface.PlaySound("gui_Button");
		
		session.GotoState(new StateSelectTournament());
	}

    public override IList<IDependency> GetDependencies()
	{
        List<IDependency> dependencies = new List<IDependency>();
		dependencies.Add(new DependencyViewManager(session));
		// don't actually load arena because we want the intro video to load first
		return dependencies;
	}
}
