using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using FENVIBEXCloudService;
using Hello.ApplicationStateMachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class SoloTests : IDisposable
	{
		/// <summary>
		/// Static so the sceneLoaded handler is added only once however many test instances call
		/// Reset; otherwise each call would stack another handler.
		/// </summary>
		static bool _arenaNamed;

		public SoloTests() { Reset(); }

		internal static void Reset()
		{
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			UnityEngine.Advertisements.StandInAds.Clear();
			UnityEngine.Purchasing.StandInStore.Clear();
			GuiScene.Install();
			// An arena scene's ArenaRoot names its arena (scene data).
			if (!_arenaNamed) SceneManager.sceneLoaded += (scene, mode) => { Arena a; if (Enum.TryParse(scene.name, out a) && ArenaRoot.loadedArenaRoot != null) ArenaRoot.loadedArenaRoot.arena = a; };
			_arenaNamed = true;
		}

		public void Dispose() { Engine.Reset(); }

		/// <summary>Boots as the Boot scene does, then opens the home screen.</summary>
		internal static ApplicationSession Home()
		{
			LocalPlayerStats stats = LocalPlayerStats.Load();
			stats.hasReceivedKeys = stats.hasSeenWelcomeDialog = true;
			stats.Save();
			new GameObject("ApplicationRunner").AddComponent<ApplicationRunner>();
			Engine.RunFrames(8);
			ApplicationSession session = ApplicationRunner.autostartState.session;
			session.GotoState(new StateHome());
			Engine.RunFrames(30);
			return session;
		}

		internal static BaseState Current
		{
			// Casts the private _stateHandler field of the first ApplicationRunner found; a
			// renamed field or a different handler type makes this throw.
			get { return ((ApplicationStateHandler<BaseState>)typeof(ApplicationRunner).GetField("_stateHandler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<ApplicationRunner>())).currentState; }
		}

		internal static T View<T>(ApplicationSession session) where T : View
		{
			T view = session.viewManager.GetView<T>();
			// Fails the test unless the view is currently active, so callers get both the view and
			// a check that the flow reached it.
			Assert.Contains(view, session.viewManager.ActiveViews);
			return view;
		}

		/// <summary>The scene's select buttons: Button(i+1) of the view is the given arena's or tournament id's button.</summary>
		static void SetButtons(ViewSelectTournamentBase view, params object[] buttons)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				// Names are 1-based: index 0 maps to "Button1", so the first argument after the
				// view configures Button1.
				GameObject go = view.transform.Find("Button" + (i + 1)).gameObject;
				// The scene's Button component is replaced by an ArenaButton for an Arena
				// argument, or by a TournamentButton for an int tournament id.
				UnityEngine.Object.DestroyImmediate(go.GetComponent<Button>());
				if (buttons[i] is Arena) go.AddComponent<ArenaButton>().arena = (Arena)buttons[i];
				else go.AddComponent<TournamentButton>().TournamentId = (int)buttons[i];
			}
			view.Validate(r => { });
		}

		static void Click(Component view, string button)
		{
			// SimulateClick's result must be true, and the failure message names the button. The
			// sixty frames afterwards give the state change time to finish.
			Assert.True(view.transform.Find(button).GetComponent<tk2dUIItem>().SimulateClick(), button);
			Engine.RunFrames(60);
		}

		[Fact]
		public void SoloLeadsToATiersArenaTournamentOrTheDojang()
		{
			ApplicationSession session = Home();
			// Button1 opens the Dojang, Button2 the Beginner tournament and Button3 the Advanced
			// one; the second view's three buttons are Mexico, Iran and Korea.
			SetButtons(session.viewManager.GetView<ViewSelectTournament>(), Arena.Dojang, (int)TournamentType.Beginner, (int)TournamentType.Advanced);
			SetButtons(session.viewManager.GetView<ViewSelectTournament1>(), Arena.Mexico, Arena.Iran, Arena.Korea);
			Click(View<ViewHome>(session), "ButtonSolo");
			// Button2 is Beginner, which is expected to lead to the tier's arena list in
			// ViewSelectTournament1.
			Click(View<ViewSelectTournament>(session), "Button2");
			Assert.IsType<StateSelectTournament1<ViewSelectTournament1>>(Current);

			// Button1 of the arena list is Mexico, so a Mexico tournament is created and its
			// progression shown.
			Click(View<ViewSelectTournament1>(session), "Button1");
			Assert.IsType<StateTournamentProgression>(Current);
			Assert.StartsWith("Mexico", session.tournament.arenaName);
			// A new bracket of eight: the user's first match is at depth 2; it is saved.
			Assert.Equal(2, session.tournament.GetNextMatchDepth());
			Assert.True(Tournament.Load(Arena.Mexico, session.localPlayerStats.GetUserAvatarDefinition()).isInProgress);

			// Two backs return to the first select view, where Button1 was set to the Dojang,
			// which goes to opponent selection instead of a bracket.
			Click(View<ViewTournamentProgression>(session), "ButtonBack");
			Click(View<ViewSelectTournament1>(session), "ButtonBack");
			Click(View<ViewSelectTournament>(session), "Button1");
			Assert.IsType<StateSelectDojanOpponent>(Current);
			View<ViewSelectDojanOpponent>(session);
			Assert.Equal(Arena.Dojang, session.tournament.arena);
		}

		[Fact]
		public void ProgressionStartsTheNextMatchBehindTheKeyGateAndShowsAWonOrLostTournament()
		{
			ApplicationSession session = Home();
			// Loads the saved Korea tournament for the user's avatar, creating one if none exists,
			// before showing its progression.
			session.tournament = Tournament.Load(Arena.Korea, session.localPlayerStats.GetUserAvatarDefinition());
			session.GotoState(new StateTournamentProgression(Arena.Korea));
			Engine.RunFrames(60);
			// Shown again after a won round, without advancing: each of the four decided matches marks its loser.
			session.tournament.SetMatchWonByUserAndSimulateRest();
			session.GotoState(new StateTournamentProgression(Arena.Korea));
			Engine.RunFrames(60);
			// The true argument includes inactive children in the search; only lose markers whose
			// own GameObject is active are counted.
			Assert.Equal(4, View<ViewTournamentProgression>(session).GetComponentsInChildren<Transform>(true).Count(t => (t.name == "OpponentALose" || t.name == "OpponentBLose") && t.gameObject.activeSelf));
			// With zero keys, ButtonNext must pass through the key gate below before a match can
			// start.
			Assert.Equal(0, session.localPlayerStats.keys);
			Click(View<ViewTournamentProgression>(session), "ButtonNext");
			// Without keys the buy-or-ads popup comes first; the ad stand-in has none, which still gives keys.
			View<ViewChooseBuyGameOrAdsPopup>(session).transform.Find("ButtonAdsOrKey").GetComponent<Button>().Click();
			Engine.RunFrames(60);
			View<ViewNoMoreAds>(session).transform.Find("ButtonOk").GetComponent<Button>().Click();
			Engine.RunFrames(90);
			Assert.IsType<StatePreGame>(Current);
			Assert.Equal(GameMode.Solo, session.gameDefinition.gameMode);
			// The pre-game state must be set up in solo mode against the very opponent object the
			// tournament reports as next.
			Assert.Same(session.tournament.GetNextMatchOpponent(), session.gameDefinition.opponent);

			// A Winner result disables input while the result plays out; after 120 frames the flow
			// returns to the first select view.
			session.GotoState(new StateTournamentProgression(Arena.Korea, StateTournamentProgression.ProgressResult.Winner));
			Engine.RunFrames(2);
			Assert.False(View<ViewTournamentProgression>(session).inputEnabled);
			Engine.RunFrames(120);
			Assert.IsType<StateSelectTournament1<ViewSelectTournament1>>(Current);

			session.tournament = Tournament.Load(Arena.Tanzania, session.localPlayerStats.GetUserAvatarDefinition());
			// A lost Tanzania tournament is expected to end on the select state for
			// ViewSelectTournament2 rather than ViewSelectTournament1.
			session.GotoState(new StateTournamentProgression(Arena.Tanzania, StateTournamentProgression.ProgressResult.Loser));
			Engine.RunFrames(120);
			Assert.IsType<StateSelectTournament1<ViewSelectTournament2>>(Current);
		}
	}

	[Collection("cloud")]
	public class MultiFromHomeTests : IDisposable
	{
		/// <summary>
		/// A second plain client, with its ZalmeVex type model, acts as the other player directly
		/// over the network.
		/// </summary>
		readonly ServiceClient _other = new ServiceClient { TypeModel = new ZalmeVex() };

		public MultiFromHomeTests() { SoloTests.Reset(); CloudServerFixture.EnsureStarted(); }

		/// <summary>
		/// The opponent client is shut down before the engine reset so its connection does not
		/// outlive the test.
		/// </summary>
		public void Dispose() { _other.Shutdown(); Engine.Reset(); }

		static void RunUntil(Func<bool> done)
		{
			Stopwatch clock = Stopwatch.StartNew();
			// Unlike the five-second wait in the client tests, this one checks before the first
			// frame, allows ten seconds, and puts the current state in the failure message.
			while (!done())
			{
				Assert.True(clock.ElapsedMilliseconds < 10000, "timed out in " + SoloTests.Current);
				Engine.RunFrames(1);
				Thread.Sleep(2);
			}
		}

		[Fact]
		public void MultiMatchmakesWithAnotherPlayerIntoANetworkRunnerOnTheRelay()
		{
			LocalPlayerStats stats = LocalPlayerStats.Load();
			stats.name = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Both the network token and the client mode are "Localhost", so the game talks to the
			// local server fixture.
			stats.networkToken = stats.serviceClientMode = "Localhost";
			stats.hasPlayerFirstBoot = true;
			// One key lets ButtonMulti pass the key gate without the buy-or-ads popup.
			stats.IncreaseKeys(1);
			stats.Save();
			ApplicationSession session = SoloTests.Home();
			SoloTests.View<ViewHome>(session).transform.Find("ButtonMulti").GetComponent<Button>().Click();
			Engine.RunFrames(30);
			// The warning popup may or may not appear; when it does, it is dismissed and 1.5
			// seconds are run before the pre-game state is checked.
			if (session.viewManager.ActiveViews.Contains(session.viewManager.GetView<ViewErrorPopup>()))
			{
				// The multiplayer beta warning comes first, once per run.
				session.viewManager.GetView<ViewErrorPopup>().transform.Find("ButtonOk").GetComponent<Button>().Click();
				Engine.RunSeconds(1.5f);
			}
			Assert.IsType<StatePreGame>(SoloTests.Current);

			// The opponent connects straight to the local server on loopback port 10100 and signs
			// in as the game's name plus "b", a separate account.
			_other.Start(new IPEndPoint(IPAddress.Loopback, 10100));
			_other.Send(new Authenticate { Username = stats.name + "b", Password = "pw" });
			// The game asks in its saved region, with its version.
			_other.Send(new MatchmakingSoloStart { Size = 2, Ranked = true, Region = "Localhost", Version = BuildData.Instance.bundleVersion });
			Guid otherId = Guid.Empty;
			LobbyGameRunning running = null;
			RunUntil(() =>
			{
				Message m;
				// Drains every queued message each frame: it records the opponent's account id,
				// echoes ready checks with Ready set, locks character 2, and keeps the
				// running-game notice.
				while (_other.Recv(out m))
					if (m is Authenticate a) otherId = a.AccountId;
					else if (m is LobbyReadyCheck check) { check.Ready = true; _other.Send(check); }
					else if (m is LobbyCharacterSelect select) _other.Send(new LobbyPickCharacter { LobbyId = select.LobbyId, Character = 2, Locked = true });
					else if (m is LobbyGameRunning r) running = r;
				return running != null && SoloTests.Current is StateGame;
			});
			TkdGameRunner runner = session.stateGame.Runner;
			Assert.Equal(tkd_game.GameConfig.Mode.Network, runner.mode);
			// The game's opponent avatar is 2 because the other client locked character 2.
			Assert.Equal(2, session.gameDefinition.opponent.avatar);

			// The game's runner sends its packets to the lobby's relay: once this side has said hello there, they reach it.
			using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				IPEndPoint relay = IPEndPoint.Parse(running.PublicEndPoint);
				// The hello is 32 bytes: the opponent's 16-byte account id followed by the 16-byte
				// lobby id.
				byte[] hello = otherId.ToByteArray().Concat(running.LobbyId.ToByteArray()).ToArray();
				// The hello is resent every frame until a datagram is waiting, since the relay
				// forwards the game's packets only after this side has registered.
				RunUntil(() => { udp.Send(hello, hello.Length, relay); return udp.Available > 0; });
				IPEndPoint from = null;
				byte[] packet = udp.Receive(ref from);
				// Each relayed packet begins with the sender's account id (bytes 0 to 15) and then
				// the lobby id (bytes 16 to 31).
				Assert.Equal(ServiceClient2.Instance.AccountId.ToByteArray(), packet.Take(16).ToArray());
				Assert.Equal(running.LobbyId.ToByteArray(), packet.Skip(16).Take(16).ToArray());
			}
			runner.Dispose();
		}
	}
}
