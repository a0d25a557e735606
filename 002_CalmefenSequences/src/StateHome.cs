/*
 * Home menu state. Begin starts purchasing, authenticates with the service if needed, destroys any
 * loaded arena, rebuilds the home views with their navigation callbacks and resets
 * session.gameDefinition. The State passed to the constructor picks the entry popup: the story
 * guides by default, a premium or key offer, or a connection-lost error after a timed-out match.
 * Multiplayer is gated by a one-time beta warning and then by premium or at least one key, with a
 * buy-or-ads popup as the fallback. End clears the navigation callbacks so the buttons stop
 * calling into this state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Hello.Dependency;
using RenvaTra.ChainReaction;
using tkd;

[RequiredDependency(typeof(DependencyViewManager))]
public class StateHome : BaseState
{
	public enum State
	{
		Default,
		ShowBuyPopupFromGame,
		GameTimedOut
	}
	
	TkdUnityRepository repo;
	Anim anim;
	ViewHome viewHome;
	ViewHome3d view3d;
	
	State state;
	
	int lastTouchCount;
	
	public StateHome (State state = State.Default)
	{
		this.state = state;
	}

	/// <summary>
	/// Static, so the beta warning shows once per application run, not once per visit to this
	/// state.
	/// </summary>
	private static bool shownMultiplayerBetaWarning = false;
	public override void Begin ()
	{	
		session.store.InitializePurchasing();
		
		
		
		if(!ServiceClient2.Instance.IsAuthenticated)
			ServiceClient2.Instance.Authenticate(session.localPlayerStats.name , session.localPlayerStats.networkToken);

		// Any arena root still loaded is destroyed before the menu views are added.
		if(ArenaRoot.loadedArenaRoot != null)
		{
			GameObject.Destroy(ArenaRoot.loadedArenaRoot.gameObject);	
		}
		
		TkdAds.Init();
		
	
		
		viewManager.RemoveAllActiveViews();
		view3d = viewManager.AddToActiveViews<ViewHome3d>();
		viewHome = viewManager.AddToActiveViews<ViewHome>();
		viewHome.SetNavigationButtons(OnClickedSolo, OnClickedMulti, OnClickedSelectCharacter, OnClickedWWW, OnClickedSettings);

		viewHome.SetPlayerName(session.localPlayerStats.name);
		viewHome.SetRank(session.localPlayerStats.rank);
		
		UpdateKeys();
		
		view3d.SetupAvatar(session.localPlayerStats.avatar);
	
		viewHome.SetTextVersion(session.versionString);
		
		// A fresh definition, so nothing from the previous match carries over. The Solo and Multi
		// handlers replace it again with their own mode and arena.
		session.gameDefinition = new GameDefinition();
		
		
		
		
		PlayMusic();
		
		if(state == State.Default)
		{
			SetupGuide();
		}
		else if(state == State.ShowBuyPopupFromGame)
		{
			// Players who already have premium get an explanatory popup instead of the ads flow
			// for keys.
			if(session.hasPremium)
			{
				ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, viewHome, "select.opponent.needpremium.title", "select.opponent.needpremium.body", null, null);
			}else
			{
				OnClickedGetKeys();
			}
		}
		else if(state == State.GameTimedOut)
		{
			ViewStoryPopup.ShowPopup<ViewErrorPopup>(viewManager, viewHome, "multiplayer.game.unstable.connectionlost.title", "multiplayer.game.unstable.connectionlost.bread", "multiplayer.game.unstable.button", null);
		}
		
		// Highlight priority: the tutorial until it has been played, then lobby mode until its
		// guide has been seen, then nothing.
		if(!session.localPlayerStats.hasPlayedTutorial)
		{
			viewHome.HighlightTutorial();
		}else if(!session.localPlayerStats.hasSeenLobbyGuide)
		{
			viewHome.HighlightLobbyMode();
		}else
		{
			viewHome.HighlightNothing();
		}
	}
	
	void UpdateKeys()
	{
		viewHome.SetKeysWidget(session.localPlayerStats.keys, session.hasPremium, OnClickedGetKeys);
	}
	
	void OnClickedGetKeys()
	{
		TkdAds.ShowAds(OnShowedAds, session, viewManager, viewHome, "home");
	}
	
	/// <summary>
	/// On success, the key widget, version text and earned-keys animation are refreshed after a 0.5
	/// s delay. On failure, nothing changes.
	/// </summary>
	void OnShowedAds(bool success, int keysEarned)
	{
		if(success)
		{
			ChainReactionRunner chainRunner = ChainReactionRunner.Create();
			ChainReaction chain = chainRunner.chain;
			chain.AddDelay(0.5f);
			chain.AddAction( () => {
				UpdateKeys();
				viewHome.SetTextVersion(session.versionString);
				viewHome.PlayEarnedKeys(keysEarned);
			});
		}
	}
	
	void PlayMusic()
	{
		AudioInterface.GenericAction("SetBusMuteValue", "Music", session.localPlayerStats.hasTurnedOffMusic);
		AudioInterface.GenericAction("SetBusMuteValue", "SFX", session.localPlayerStats.hasTurnedOffSoundEffects);
		
		AudioInterface.FadeOutChannel("Music");
		AudioInterface.PlayDefinedSound("MenuMusic", "PlayMenuMusic");
	}
	
	/// <summary>
	/// Shows at most one guide popup. After the tutorial, it shows the multiplayer guide, with text
	/// that depends on whether the tutorial was completed; before the tutorial, it shows the
	/// welcome dialog once. The multiplayer callback marks both the guide and the tutorial complete
	/// and saves, then grants the gift keys when the popup is dismissed.
	/// </summary>
	void SetupGuide()
	{
		if(session.localPlayerStats.hasPlayedTutorial)
		{
			if(!session.localPlayerStats.hasSeenMultiplayerGuide)
			{
				System.Action callback = () => {
					session.localPlayerStats.hasSeenMultiplayerGuide = true;
					session.localPlayerStats.hasCompletedTutorial = true;
					session.localPlayerStats.Save();
					session.localPlayerStats.IncreaseKeysWithTutorialGift(ApplicationSetting.Instance.tutorialGiftKeys);
					
					viewHome.PlayEarnedKeys(ApplicationSetting.Instance.tutorialGiftKeys);
					UpdateKeys();
				};
				
				if(session.localPlayerStats.hasCompletedTutorial)
				{
					ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, viewHome, "home.story.multiplayer.title", "home.story.multiplayer.bread", null, callback);
				}else
				{
					ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, viewHome, "home.story.multiplayer.notutorial.title", "home.story.multiplayer.notutorial.bread", null, callback);
				}
			}
		}else if(!session.localPlayerStats.hasSeenWelcomeDialog)
		{
			// The welcome flag is saved before the popup opens, so the dialog is not shown again
			// even if the popup is never dismissed.
			session.localPlayerStats.hasSeenWelcomeDialog = true;
			session.localPlayerStats.Save();
			
			viewHome.TransformStoryAssets.gameObject.SetActive(true);
			
			ViewStoryPopup.ShowPopup<ViewStoryPopup>(viewManager, viewHome, "home.story.title", "home.story.bread", null, null);
		}
	}
		
	/// <summary>
	/// Works only in debug builds. It returns true when the touch count falls below three after
	/// having been three or more, or when Space is released.
	/// </summary>
	bool ToggleFakePremium()
	{
		if(!Debug.isDebugBuild) return false;
		 
		
		if(Input.touchCount < 3 && lastTouchCount >= 3)
		{
			return true;
		}
		
		lastTouchCount = Input.touchCount;
		
		if(Input.GetKeyUp(KeyCode.Space))
		{
			return true;
		}
		
		return false;
		
	}
	
	public override void Update ()
	{
		base.Update ();
		
		// Rank is copied from the service on every Update, so the label follows later changes,
		// such as after authentication.
		session.localPlayerStats.rank = ServiceClient2.Instance.Rank;
		viewHome.SetRank(session.localPlayerStats.rank);
		if(viewHome.inputEnabled)
		{
			if(ToggleFakePremium()) {
			}
		}
		
	}
	
	public override void End ()
	{
		ViewHome viewHome = viewManager.GetView<ViewHome>();
		viewHome.SetNavigationButtons(null, null, null, null, null);
	}
	
	void OnClickedWWW()
	{
		AudioInterface.PlaySound ("gui_Button");
		Application.OpenURL(Globalizer.GetLocalizedPhrase("home.www"));
	}
	
	void OnClickedSettings()
	{
		AudioInterface.PlaySound ("gui_Button");
		session.GotoState ( new StateSettings(), true);
	}
	
	void OnClickedSolo()
	{
		AudioInterface.PlaySound ("gui_Button");
		session.gameDefinition = new GameDefinition
		{
			opponent = null,
			player = session.localPlayerStats.GetUserAvatarDefinition(),
			gameMode = GameMode.Solo,
			arena = Arena.Dojang
		};
		session.GotoState ( new StateSelectTournament(), true);
		
	}
	void OnClickedMulti()
	{
		AudioInterface.PlaySound ("gui_Button");
		
		if(!shownMultiplayerBetaWarning)
		{
			ViewStoryPopup.ShowPopup<ViewErrorPopup>(viewManager, viewHome, "multiplayer.beta.title", "multiplayer.beta.bread", "multiplayer.beta.button", OnAcceptMultiplayerBetaWarning);
			shownMultiplayerBetaWarning = true;
		}else
		{
			OnAcceptMultiplayerBetaWarning();
		}
	}
	
	/// <summary>
	/// Players with premium or at least one key go straight to pre-game in Multi mode on the Dojang
	/// arena. With zero keys, the buy-or-ads popup opens, and any keys earned there go through
	/// OnShowedAds to refresh the widget.
	/// </summary>
	void OnAcceptMultiplayerBetaWarning()
	{
		System.Action gotoGameState = () => {
			session.gameDefinition = new GameDefinition
			{
				opponent = null,
				player = session.localPlayerStats.GetUserAvatarDefinition(),
				gameMode = GameMode.Multi,
				arena = Arena.Dojang
			};
			session.GotoState ( new StatePreGame(), true);
		};
		
		if(session.hasPremium)
		{
			gotoGameState();
		}else 
		{	
			if(session.localPlayerStats.keys > 0)
			{
				gotoGameState();
			}else
			{
				ViewChooseBuyGameOrAdsPopup.ShowPopup(viewManager, viewHome, "select.tournament.buygame.title", "select.tournament.buygame.bread", "singletournament", session, (bool gotPremium, int earnedKeys) => {
					if(earnedKeys > 0)
					{
						OnShowedAds(true, earnedKeys);
					}
				});
			}
		}
	}
	
	void OnClickedSelectCharacter()
	{
		AudioInterface.PlaySound ("gui_Button");
		session.GotoState ( new StateSelectCharacter(), true);
	}
	
	public override void GoBack ()
	{
		// Back on the home screen quits the application.
		Application.Quit();
	}
	
	public override IList<IDependency> GetDependencies ()
    {
    	return new List<IDependency>()
    	{
    		new DependencyViewManager(session)
    	};
    }
}
