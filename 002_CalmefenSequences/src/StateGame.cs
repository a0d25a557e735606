/*
 * Runs one match on screen. Begin sets the arena frame count, audio and HUD for the current game
 * mode. After that, the class turns HUD touches into runner input, copies the runner's confirmed
 * state onto the HUD and watches for stalled connections. Between rounds, HandleRoundIdle steps
 * through a timed sequence of screen effect, sound, cover view and wait. Once it sets
 * roundIdleIsDone, GetUserInput starts sending Continue. GotoHome, GotoTimeout and
 * GotoEnterNameState each dispose the runner before changing state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Hello.Dependency;
using RenvaTra.ChainReaction;
using tkd;

[RequiredDependency(typeof(DependencyViewManager))]
[RequiredDependency(typeof(DependencyArena))]
public partial class StateGame : BaseState
{
	/// <summary>
	/// Seconds of unbroken stalling, summed from Time.deltaTime in CheckForTimeout, before the
	/// match is abandoned and the player is sent home with the timed-out popup.
	/// </summary>
	private const float CONNECTION_TIMEOUT = 10f;
	/// <summary>
	/// Seconds of unbroken stalling before the HUD shows its unstable-connection indicator. It is
	/// below CONNECTION_TIMEOUT, so the warning comes before the timeout.
	/// </summary>
	private const float CONNECTION_UNSTABLE = 2f;
	
	public event Action<int,int> ScoreCallback;
	
	TkdGameRunner runner;
	ViewHud viewHud;
	Arena arena;
	
	bool enableCamera = false;
	int enableCameraDelayFrames = 0;
	bool updateRunner = true;
	
	/// <summary>
	/// Read from avatar 0 only, but used to scale both players' stamina bars, so avatar 1's bars
	/// are also divided by avatar 0's maximum.
	/// </summary>
	int maxStamina
	{
		get { return runner.confirmedState.Avatars[0].staminaConfig.maxAmount; }
	}
	
	public TkdGameRunner Runner
	{
		get { return runner; }
	}
	
	bool _isGoldenPoint = false;
	
	int previousCountDown = 0;
	int lastSecondsLeft = 0;
	int previousTimeLeft = 5;
	float connectionProblemTimer = 0;
	
	public StateGame(TkdGameRunner runner)
	{
		this.runner = runner;
	}

	public override void Begin ()
	{
		arena = session.gameDefinition.arena;
		session.gameDefinition.SetVoices();
		
		// Tutorial gets a much larger frame count than the other modes. FirstBoot and every other
		// mode end up at 1800.
		switch(session.gameDefinition.gameMode)
		{
			case GameMode.Tutorial:
				ArenaSim.ARENA_FRAMES = 8388608;
				break;
			case GameMode.FirstBoot:
				ArenaSim.ARENA_FRAMES = 1800;
				break;
			default:
				ArenaSim.SetDefaultArenaFrames();
				ArenaSim.ARENA_FRAMES = 1800;
				break;
		}
		
		GoogleAnalyticsTkd.MatchStart(arena, session.gameDefinition.gameMode);
		
		AudioInterface.GenericAction("SetAudioEffects", arena);
		AudioInterface.GenericAction("SetAmbienceToArena");
		AudioInterface.PlayDefinedSound("Ambience", "PlayAmbience", arena);
		
		// All views are cleared first, so the HUD added next starts as the only active view.
		viewManager.RemoveAllActiveViews();
		viewHud = viewManager.AddToActiveViews<ViewHud>();
		
		// The local player's HUD side follows runner.localPlayerIndex: index 0 is drawn on the
		// left, any other index on the right.
		viewHud.StartNewGame (session.gameDefinition.gameMode == GameMode.Tutorial, (runner.localPlayerIndex == 0)? ViewHud.PlayerSide.LEFT: ViewHud.PlayerSide.RIGHT );
		previousCountDown = 0;
		
		viewHud.buttonWin.gameObject.SetActive(false);
		viewHud.buttonPause.Click = TogglePause;
		
		viewHud.animationFiveSecondsLeft.Stop();
		viewHud.animationFiveSecondsLeft.SampleStart();
		viewHud.textDebug.text = "";
		
		viewHud.GetHudLocalPlayer().SetName(session.gameDefinition.player.firstName);
		viewHud.GetHudOpponent().SetName(session.gameDefinition.opponent.firstName);
		
		// The tutorial flag is stored as soon as the tutorial starts, not when it ends. Other
		// modes spend a key if the player was prepared to use one, and remove any Tutorial
		// component left on the tutorial view.
		if(session.gameDefinition.gameMode == GameMode.Tutorial)
		{
			session.localPlayerStats.hasPlayedTutorial = true;
			TutorialStep tutorialStep = (TutorialStep)Resources.Load("Tutorial/DojangTutorial", typeof(TutorialStep));
			Tutorial tutorial = viewManager.AddToActiveViews<ViewTutorial>().GetOrAddComponent<Tutorial>( );
			tutorial.Init(tutorialStep, viewManager, session);
			
		}else 
		{
			if(session.localPlayerStats.isPreparedToUseKey)
			{
				session.localPlayerStats.UseKey();
			}
			
			RemoveTutorial();
		}
		
		enableCamera = true;
		// Arms a five-frame countdown before the camera is enabled.
		enableCameraDelayFrames = 5;
		
		ApplyTint();
	}
	
	void StartRecording()
	{
	}
	
	/// <summary>
	/// Destroys only the Tutorial component on the tutorial view. The view itself stays with the
	/// view manager.
	/// </summary>
	void RemoveTutorial()
	{
		Tutorial tutorial = viewManager.GetView<ViewTutorial>().GetComponent<Tutorial>();
		GameObject.Destroy( tutorial );
	}
	
	
	/// <summary>
	/// Debug shortcut that ends the match at once. It clears the round-idle flag and the screen
	/// effect, then goes to the scoreboard with a forced result: a loss if Left Shift is held, a
	/// win otherwise.
	/// </summary>
	void DebugWin()
	{
		Debug.Log("DebugWin");
		
		roundIdleIsDone = false;
		
		ArenaRoot.loadedArenaRoot.RemoveScreenEffect();
		
		StateScoreBoard nextState = new StateScoreBoard(runner);
		if(Input.GetKey(KeyCode.LeftShift))
			nextState.ForceLocalPlayerToLose();
		else
			nextState.ForceLocalPlayerToWin();
		    
		session.GotoState( nextState, true);
	}
	
	void ClickedOkInDisconnectView()
	{
		GoogleAnalyticsTkd.Disconnected("Game");
		
		runner.Dispose();
    	session.GotoState( new StateHome(StateHome.State.Default), true);
	}
	
	/// <summary>
	/// The timer grows only while runner.stalling is true and drops to zero on any frame without
	/// stalling, so both thresholds measure an unbroken stall. For example, 2.5 s of stalling shows
	/// the warning, and a stall past 10 s calls GotoTimeout.
	/// </summary>
	void CheckForTimeout()
	{
	    if(runner.stalling)
	    {
			connectionProblemTimer += Time.deltaTime;
	    }else 
		{
			connectionProblemTimer = 0;
		}
		
		viewHud.SetConnectionUnstable(connectionProblemTimer > CONNECTION_UNSTABLE);
		if(connectionProblemTimer > CONNECTION_TIMEOUT)
		{
	    	GotoTimeout();
			connectionProblemTimer = 0;
		}
	}
	
	/// <summary>
	/// Stops recording and removes the tutorial component. It also unhooks the pause button so the
	/// button no longer toggles the runner after this state ends.
	/// </summary>
	public override void End ()
	{
		HelloEveryplay.Instance.StopRecording();
		RemoveTutorial();
		
		viewHud.buttonPause.Click = null;
		
	}
	
	bool _transitionTriggered = false;
	bool roundIdleIsDone = false;
	SimulationPhase lastPhase;
	
	/// <summary>
	/// Real-time timestamp of the next idle step. Zero means the sequence has not started, and
	/// BeginNewRound and GotoNextRoundFromIdle set it back to zero.
	/// </summary>
	float roundNextStepAt;
	int roundStep;
	/// <summary>
	/// Advances the between-rounds sequence by one check per call, timed with realtimeSinceStartup
	/// so Time.timeScale does not affect it. Step 0 waits 1.5 s, then plays the kooman cue. Step 1
	/// waits 2 s, then adds the cover view. Step 2 waits until that view is showing. Step 3 waits 1
	/// s more, then calls GotoNextRoundFromIdle.
	/// </summary>
	void HandleRoundIdle()
	{
		if(roundIdleIsDone) return;
		
		if(roundNextStepAt == 0)
		{
			roundNextStepAt = Time.realtimeSinceStartup + 1.5f;
			ArenaRoot.loadedArenaRoot.TriggerScreenEffect();
			roundStep = 0;
		}
		
		switch(roundStep)
		{
			case 0:
				if(roundNextStepAt < Time.realtimeSinceStartup)
				{
					roundNextStepAt = Time.realtimeSinceStartup + 2;
					PlayKooman();
					roundStep++;
				}
				break;
			case 1:
				if(roundNextStepAt < Time.realtimeSinceStartup)
				{
					viewManager.AddToActiveViews<CoverUpView>( );
					roundStep++;
				}
				break;
			case 2:
				if(viewManager.GetView<CoverUpView>( ).state == View.State.SHOWING)
				{
					roundNextStepAt = Time.realtimeSinceStartup + 1;
					roundStep++;
				}
				break;
			
			case 3:
				if(roundNextStepAt < Time.realtimeSinceStartup)
				{
					GotoNextRoundFromIdle();
				}
				break;
				
		}
		
	}
	
	/// <summary>
	/// Outside FirstBoot, it marks the idle sequence done, which makes GetUserInput send Continue,
	/// and moves roundStep past 3 so the switch no longer matches any case. In FirstBoot, it
	/// disables HUD input and shows the closing popup, whose callback is EndFirstBoot.
	/// </summary>
	void GotoNextRoundFromIdle()
	{
		Debug.Log("Continue next round!");
		
		viewManager.RemoveFromActiveViews<CoverUpView>();
	
		if(session.gameDefinition.gameMode == GameMode.FirstBoot)
		{
			viewHud.inputEnabled = false;
			ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, viewHud, "firstbootdone.title", "firstbootdone.bread", null, EndFirstBoot);
		}else
		{
			roundIdleIsDone = true;
			roundNextStepAt = 0;
			roundStep++;
		}
	}
	
	/// <summary>
	/// Builds a chain that waits for the story popup to start hiding, then moves to name entry,
	/// then disposes its own runner.
	/// </summary>
	void EndFirstBoot()
	{
		Debug.Log("EndFirstBoot()");
		ChainReactionRunner chainRunner = ChainReactionRunner.Create();
		ChainReaction chain = chainRunner.chain;
		
		chain.WaitUntil( () => {
			return viewManager.GetView<ViewStoryPopup>().state == View.State.HIDING;
		});
		chain.AddAction(GotoEnterNameState);
		chain.AddAction(() => {
			chainRunner.Dispose();
		});
	}
	
	void ApplyTint()
	{
		TkdTintSettings tintSettings = ArenaRoot.loadedArenaRoot.GetComponent<TkdTintSettings>();
		// Each of the two avatars, indices 0 and 1, has a TkdAvatarNew as its userToken, and each
		// gets the arena root's tint settings.
		for(int i = 0; i < 2; i++)
		{
			TkdAvatarNew avatarTuning = (runner.gameConfig.arenaConfig.GetAvatarNew(i).userToken as TkdAvatarNew);
			avatarTuning.ApplyTintSettings(tintSettings);
		}
	}
	
	void DisableAvatarControllers()
	{
		for(int i = 0; i < 2; i++)
		{
			TkdAvatarNew avatarTuning = (runner.gameConfig.arenaConfig.GetAvatarNew(i).userToken as TkdAvatarNew);
			AvatarController avatarController = avatarTuning.gameObject.GetComponent<AvatarController>();
			avatarController.enabled = false;
		}
	}
	
	int lastRound = -1;
	
	/// <summary>
	/// Calls repeated with the same round number do nothing because of lastRound. A new round
	/// clears the screen effect, resets the idle sequence to its not-started value and turns golden
	/// point off.
	/// </summary>
	void BeginNewRound(int round)
	{
		if(round == lastRound) return;
		
		ArenaRoot.loadedArenaRoot.RemoveScreenEffect();
		
		roundNextStepAt = 0;
		
		roundIdleIsDone = false;
		isGoldenPoint = false;
		
		viewHud.BeginNewRound(round);
		
		PlaySequenceOnce("AvatarMale01@IntroAnimation02", "AvatarMale01@IntroAnimation03" );
		
		// On round 1 of a multiplayer match with a known opponent id, the count of matches played
		// against that opponent goes up by one.
		if(round == 1 && session.gameDefinition.gameMode == GameMode.Multi && session.opponentId != null)
		{
			session.localPlayerStats.increasePlayedMatchesWithOpponent(session.opponentId);
		}
		
		if(round == 2)
		{
			StartRecording();
		}
		
		lastRound = round;
	}
	
	/// <summary>
	/// GetOrAddComponent makes sure each avatar has an AvatarController. The controller is set to
	/// 60 frames per second before the sequence plays.
	/// </summary>
	void PlaySequenceOnce(params string[] animationNames)
	{
		for(int i = 0; i < 2; i++)
		{
			TkdAvatarNew avatarTuning = (runner.gameConfig.arenaConfig.GetAvatarNew(i).userToken as TkdAvatarNew);
			AvatarController avatarController = avatarTuning.gameObject.GetOrAddComponent<AvatarController>();
			avatarController.FramesPerSecond = 60;
			avatarController.PlaySequenceOnce(animationNames);
		}
	}
	
	void PlayKooman()
	{
		// Returns early while the animation is still running, so repeated calls do not restart the
		// sound.
		if(viewHud.animationKooman.isPlaying) return;
		
		viewHud.SoundKooman.Play(0f, 1f);
		viewHud.animationKooman.Play();
	}
	
	/// <summary>
	/// Setting the flag swaps HUD elements. Golden point turns its text on and turns off the time,
	/// round labels and pause button; the time text also stays hidden in the tutorial. The
	/// animation is always stopped and rewound, and plays again only when golden point turns on.
	/// </summary>
	bool isGoldenPoint
	{
		get{return _isGoldenPoint;}
		set{
			_isGoldenPoint = value;
			
			if(viewHud.textGoldenPoint != null) viewHud.textGoldenPoint.gameObject.SetActive(value);
			viewHud.textTime.gameObject.SetActive(!value && session.gameDefinition.gameMode != GameMode.Tutorial);
			viewHud.textRound.gameObject.SetActive(!value);
			viewHud.textRoundTitle.gameObject.SetActive(!value);
			viewHud.buttonPause.gameObject.SetActive(!value);

			if(_isGoldenPoint)
			{
				viewHud.animationGoldenPoint.Stop();
				viewHud.animationGoldenPoint.SampleStart();
				viewHud.animationGoldenPoint.Play();
			}else
			{
				viewHud.animationGoldenPoint.Stop();
				viewHud.animationGoldenPoint.SampleStart();
			}
		}
	}
	
	/// <summary>
	/// Splits a frame count at 60 frames per second into seconds and leftover frames, both padded
	/// to two digits. For example, 125 frames gives 2 and 5, shown as "02:05".
	/// </summary>
	string FormatIntToTime(int timerFramesLeft)
	{
		int secondsLeft =  timerFramesLeft / 60;
		int framesLeft =  timerFramesLeft % 60;
		return secondsLeft.ToString("D2") + ":" + framesLeft.ToString("D2");
	}
	
	/// <summary>
	/// Picks the local or opponent HUD by comparing playerId with runner.localPlayerIndex. SetScore
	/// returns the change in score, and ScoreCallback fires only when that change is positive. The
	/// bars show fractions of maxStamina: stamina 30 with a maximum of 120 sets 0.25.
	/// </summary>
	void UpdatePlayerHud(tkd.State.Arena.Player player, int playerId)
	{
		PlayerHud hud = (runner.localPlayerIndex == playerId)? viewHud.GetHudLocalPlayer(): viewHud.GetHudOpponent();
		int delta = hud.SetScore(player.Score);
		
		float stamina = (float)player.Stamina / (float)maxStamina;
		float staminaMax = (float)player.StaminaMax / (float)maxStamina;
		
		hud.spriteStaminaBarCurrentAmount.SetPercent( stamina );
		hud.spriteStaminaCurrentMaxBar.SetPercent ( staminaMax );
		
		if(ArenaSim.IsStaminaLow(runner.confirmedState, playerId))
		{
			// The warning animation is only started here, and it is not restarted while it is
			// already playing.
			if(!hud.staminaLowAnimation.isPlaying) hud.staminaLowAnimation.Play();
		}
		
		if (delta > 0 && ScoreCallback != null)
		{
			ScoreCallback(playerId, delta);
		}
	}
	
	/// <summary>
	/// Returns empty input until Begin has created the HUD. Continue is sent only after the idle
	/// sequence has finished and while Round is below 3.
	/// </summary>
	public tkd.Input2 GetUserInput()
	{
		if(viewHud == null) return new tkd.Input2();
		
		tkd.Input2 userInput = new tkd.Input2();
		userInput.ButtonHigh = viewHud.buttonAttackHigh.IsTouchDown;
		userInput.ButtonLow = viewHud.buttonAttackLow.IsTouchDown;
		userInput.ButtonBlock = viewHud.buttonBlock.IsTouchDown;
		userInput.ButtonBackward = viewHud.buttonLeft.IsTouchDown;
		userInput.ButtonForward = viewHud.buttonRight.IsTouchDown;
		userInput.ButtonPower = viewHud.buttonFocus.IsTouchDown;
		
		if(roundIdleIsDone && Round < 3) userInput.Action = tkd.Action.Continue;
		
		if(runner.confirmedPhase == SimulationPhase.Play)
		{
			// Only show pressed button in-game
			viewHud.buttonAttackHigh.SetVisuallyDown(userInput.ButtonHigh);
			viewHud.buttonAttackLow.SetVisuallyDown(userInput.ButtonLow);
			viewHud.buttonBlock.SetVisuallyDown(userInput.ButtonBlock);
			viewHud.buttonLeft.SetVisuallyDown(userInput.ButtonBackward);
			viewHud.buttonRight.SetVisuallyDown(userInput.ButtonForward);
			viewHud.buttonFocus.SetVisuallyDown(userInput.ButtonPower);
		}
		
		return userInput;
	}
	
	public override void GoBack()
	{
		AudioInterface.PlaySound("gui_Button");
		TogglePause();
	}
	
	/// <summary>
	/// Only flips runner.isPaused. Both the HUD pause button and GoBack lead here.
	/// </summary>
	void TogglePause()
	{
		AudioInterface.PlaySound("gui_Button");
		
		runner.isPaused = !runner.isPaused;
		Debug.Log("TogglePause to " + runner.isPaused);
	}

	/// <summary>
	/// The setter adds or removes the pause view only when the new value differs from the getter,
	/// which reports whether ViewPause is showing. Showing the view also disables HUD input and
	/// wires its home and resume buttons; hiding it reverses both.
	/// </summary>
	bool viewIsPaused
	{
		set {
			if(viewIsPaused != value)
			{
				if(value)
				{
					viewHud.inputEnabled = false;
					
					ViewPause view = viewManager.AddToActiveViews<ViewPause>();
					view.buttonHome.Click = OnClickedHomeInPauseView;
					view.buttonResume.Click = OnClickedResumeInPauseView;
					view.SetText(runner.isNetworked);
				}else 	
				{
					viewHud.inputEnabled = true;
					
					ViewPause view = viewManager.RemoveFromActiveViews<ViewPause>();
					view.buttonHome.Click = null;
					view.buttonResume.Click = null;
				}
			}
			
		}
		get {
			return viewManager.GetView<ViewPause>().state == View.State.SHOWING;
		}
	}
	
	void GotoEnterNameState()
	{
		Debug.Log("GotoEnterNameState()");
		runner.Dispose();
    	session.GotoState( new StateEnterName(), true);
	}
	
	void GotoHome()
	{
		runner.Dispose();
		
		Debug.Log("GotoHome()");
    	session.GotoState( new StateHome(StateHome.State.Default), true);
	}
	
	/// <summary>
	/// Entering StateHome with GameTimedOut makes it show the connection-lost popup.
	/// </summary>
	void GotoTimeout()
	{
		Debug.Log("GotoTimeout()");
		runner.Dispose();
    	session.GotoState( new StateHome(StateHome.State.GameTimedOut), true);
	}
	
	void OnClickedResumeInPauseView()
	{
		AudioInterface.PlaySound("gui_Button");
		runner.isPaused = false;
	}
	
	/// <summary>
	/// In FirstBoot, this goes to name entry instead of home, the same target EndFirstBoot uses.
	/// </summary>
	void OnClickedHomeInPauseView()
	{
		AudioInterface.PlaySound("gui_Button");
		
		if(session.gameDefinition.gameMode == GameMode.FirstBoot)
		{
			GotoEnterNameState();
		}else 
		{
			GotoHome();
		}		
	}
	
	/// <summary>
	/// Supplies the view manager and arena dependencies named in the RequiredDependency attributes
	/// on the class.
	/// </summary>
	public override IList<IDependency> GetDependencies ()
	{
		return new List<IDependency>()
    	{
    		new DependencyViewManager(session),
    		new DependencyArena(session.gameDefinition.arena)
    	};
	}
	
	void PlayHong() {
		viewHud.SoundHong.Play(0f, 1f);
		viewHud.animationHong.Play();
	}
	
	void EnableRunnerUpdate() {
		updateRunner = true;
	}
}
