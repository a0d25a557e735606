using UnityEngine;
using tkd;

public partial class StateGame
{
	/// <summary>
	/// Zero-based round of the confirmed state; round 3 is the golden point.
	/// </summary>
	int Round
	{
		get { return runner.confirmedState.Round; }
	}
	
	bool firstBootPopupShown = false;
	
	/// <summary>
	/// One frame of the match: HUD input into the runner, then the HUD, the round cues and the
	/// between-round sequence from the confirmed state; the state is left when the match is over.
	/// </summary>
	public override void Update()
	{
		base.Update();
		
		if(enableCamera && --enableCameraDelayFrames <= 0)
		{
			enableCamera = false;
			ArenaRoot.loadedArenaRoot.SetInGame(true);
		}
		
		viewIsPaused = runner.isPaused;
		
		if(updateRunner) runner.UpdateMultiplayer(GetUserInput());
		
		World world = runner.confirmedState;
		SimulationPhase phase = runner.confirmedPhase;
		
		UpdateHud(world);
		
		if(phase == SimulationPhase.Intro || phase == SimulationPhase.Play)
		{
			bool newRound = Round != lastRound;
			BeginNewRound(Round);
			if(newRound && phase == SimulationPhase.Intro)
			{
				viewHud.SoundJunbi.Play(0f, 1f);
				viewHud.animationJunbi.PlayFromStart(null);
			}
		}
		
		if(phase != lastPhase)
		{
			OnPhaseChanged(phase);
			lastPhase = phase;
		}
		
		if(phase == SimulationPhase.RoundOver || phase == SimulationPhase.MatchOver)
		{
			if(!firstBootPopupShown) HandleRoundIdle();
			
			// The first-boot popup is shown once; its callback leaves for the name entry.
			firstBootPopupShown |= session.gameDefinition.gameMode == GameMode.FirstBoot && viewManager.ActiveViews.Contains(viewManager.GetView<ViewStoryPopup>());
			
			if(phase == SimulationPhase.MatchOver && roundIdleIsDone)
			{
				session.GotoState(new StateScoreBoard(runner), true);
				return;
			}
		}
		
		CheckForTimeout();
	}
	
	unsafe void UpdateHud(World world)
	{
		UpdatePlayerHud(*world.Player(0), 0);
		UpdatePlayerHud(*world.Player(1), 1);
		
		// The clock shows the frames left of the round; the last five seconds get their cue once.
		int framesLeft = Mathf.Max(0, ArenaSim.ARENA_FRAMES - world.RoundFrame);
		viewHud.textTime.text = FormatIntToTime(framesLeft);
		
		int secondsLeft = framesLeft / 60;
		if(runner.confirmedPhase == SimulationPhase.Play && secondsLeft < 5 && previousTimeLeft >= 5)
		{
			viewHud.animationFiveSecondsLeft.PlayFromStart(null);
		}
		previousTimeLeft = secondsLeft;
	}
	
	/// <summary>
	/// Begin when play starts (the avatar controllers hand the avatars to the runner), the winner's
	/// corner at the end of the match; a peer gone shows the disconnected notice.
	/// </summary>
	unsafe void OnPhaseChanged(SimulationPhase phase)
	{
		switch(phase)
		{
			case SimulationPhase.Play:
				DisableAvatarControllers();
				viewHud.SoundSijak.Play(0f, 1f);
				viewHud.animationSijak.PlayFromStart(null);
				if(Round >= 3) isGoldenPoint = true;
				break;
			case SimulationPhase.Disconnected:
				ViewDisconnected view = viewManager.AddToActiveViews<ViewDisconnected>();
				view.SetState(ViewDisconnected.ConnectionState.ConnectionLost);
				view.buttonOK.Click = ClickedOkInDisconnectView;
				break;
			case SimulationPhase.MatchOver:
				int score0 = runner.confirmedState.Player(0)->Score;
				int score1 = runner.confirmedState.Player(1)->Score;
				if(score0 > score1)
				{
					PlayHong();
				}else if(score1 > score0)
				{
					viewHud.SoundChong.Play(0f, 1f);
					viewHud.animationChong.Play();
				}
				break;
		}
	}
}
