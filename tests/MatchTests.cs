using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using FENVIBEXCloudService;
using Hello.ApplicationStateMachine;
using tkd;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// unsafe is needed because the simulation state hands out players as pointers, which are read
	/// with -&gt;.
	/// </summary>
	public unsafe class MatchTests : IDisposable
	{
		public MatchTests() { Reset(); }

		/// <summary>
		/// Resetting after each test as well restores ARENA_FRAMES, which the relay test shortens.
		/// </summary>
		public void Dispose() { Reset(); }

		static void Reset()
		{
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			ArenaSim.SetDefaultArenaFrames();
		}

		/// <summary>Runs the player loop and the state machine, as the Boot scene's ApplicationRunner does.</summary>
		class Host : MonoBehaviour
		{
			public ApplicationStateHandler<BaseState> states = new ApplicationStateHandler<BaseState>();
			public ApplicationSession session;
			public List<BaseState> entered = new List<BaseState>();

			void Awake()
			{
				// The session starts and stops its coroutines through this component.
				session = new ApplicationSession(states, e => StartCoroutine(e), StopAllCoroutines);
				// Every state whose init is raised is recorded in order, so tests can reach the
				// StateGame after the machine has left it.
				states.StateInitHandler += s => entered.Add(s);
			}

			void Update() { states.Update(); }
		}

		/// <summary>The Dojang arena and the Gui scene as a match finds them loaded.</summary>
		static Host BuildScene()
		{
			((ArenaRoot) GuiScene.Build(typeof(ArenaRoot), "Dojang")).arena = Arena.Dojang;
			ViewManager gui = GuiScene.BuildGui();
			Host host = new GameObject("Host").AddComponent<Host>();
			Engine.RunFrames(1);
			host.session.viewManager = gui;
			return host;
		}

		static void StartMatch(Host host, GameMode mode, OpponentDefinition opponent)
		{
			ApplicationSession session = host.session;
			// Every match here is in the Dojang, with the user's own avatar as the player.
			session.gameDefinition = new GameDefinition { gameMode = mode, arena = Arena.Dojang, opponent = opponent, player = session.localPlayerStats.GetUserAvatarDefinition() };
			session.GotoState(new StatePreGame(), true);
		}

		static OpponentDefinition Opponent(string name)
		{
			return OpponentDatabase.Instance.Opponents.First(o => o.firstName == name);
		}

		static T Element<T>(string name, Component root = null) where T : Component
		{
			// This searches under the ViewManager unless a root is given, inactive objects
			// included; First throws when no object has that name.
			return (root ?? UnityEngine.Object.FindObjectOfType<ViewManager>()).GetComponentsInChildren<T>(true).First(c => c.name == name);
		}

		/// <summary>Holds the HUD button press() names down (as a touch would) while running frames until done or the limit.</summary>
		static void RunUntil(Func<bool> done, int limit, Func<string> press = null)
		{
			for (int i = 0; i < limit && !done(); i++)
			{
				// The button reads as touched on the frame about to run, and is set again each
				// iteration to keep it held; press is asked anew, so the held button can change.
				if (press != null) Element<HoverButton>(press()).lastTouchFrame = Time.frameCount + 1;
				Engine.RunFrames(1);
			}
		}

		/// <summary>Walks up to the opponent, then kicks low.</summary>
		static Func<string> Attack(ApplicationSession session)
		{
			// Example: players 2.5 apart is over 0.9, so ButtonRight; 0.8 apart gives
			// ButtonAttackLow. ButtonRight is also pressed while there is no game state yet.
			return () => session.stateGame == null || session.stateGame.Runner.confirmedState.Player(1)->Position - session.stateGame.Runner.confirmedState.Player(0)->Position > 0.9f ? "ButtonRight" : "ButtonAttackLow";
		}

		[Theory]
		[InlineData("Jae", true)]
		[InlineData("Soo", false)]
		public void MatchAgainstAiIsPlayedToTheScoreBoard(string opponent, bool attack)
		{
			Host host = BuildScene();
			ApplicationSession session = host.session;
			session.tournament = new Tournament(Arena.Dojang);
			session.tournament.CreateNewTournament(OpponentDatabase.Instance.GetRandomAndUser(Arena.Dojang, 4, session.localPlayerStats.GetUserAvatarDefinition()));
			int depth = session.tournament.GetNextMatchDepth();
			// Console output is captured only while the match starts, to find the analytics line.
			System.IO.TextWriter console = Console.Out;
			var log = new System.IO.StringWriter();
			Console.SetOut(log);
			StartMatch(host, GameMode.Solo, Opponent(opponent));
			RunUntil(() => host.states.currentState is StateGame, 600);
			Console.SetOut(console);
			// The match start is logged for analytics under the match's arena.
			Assert.Contains("&el=Dojang&", log.ToString());

			RunUntil(() => host.states.currentState is StateScoreBoard, 20000, attack ? Attack(session) : null);

			Assert.IsType<StateScoreBoard>(host.states.currentState);
			// Single also checks that the game state was entered exactly once.
			Assert.Equal(2, host.entered.OfType<StateGame>().Single().Runner.confirmedState.Round);
			ViewResult result = session.viewManager.GetView<ViewResult>();
			Assert.Equal(attack, int.Parse(result.gameScore[0].text) > int.Parse(result.gameScore[1].text));
			LocalPlayerStats saved = LocalPlayerStats.Load();
			Assert.Equal(attack ? 1 : 0, saved.wonSinglePlayer);
			Assert.Equal(attack ? 0 : 1, saved.lostSinglePlayer);
			// A win moves the bracket to another depth; a loss clears it.
			if (attack) Assert.NotEqual(depth, session.tournament.GetNextMatchDepth());
			else Assert.Null(session.tournament.tree);
		}

		[Fact]
		public void FirstBootFightEndsInNameEntry()
		{
			Host host = BuildScene();
			StartMatch(host, GameMode.FirstBoot, OpponentDatabase.Instance.Opponents[1]);
			ViewStoryPopup popup = host.session.viewManager.GetView<ViewStoryPopup>();
			RunUntil(() => popup.state == View.State.SHOWING, 5000);
			Assert.Equal(0, host.entered.OfType<StateGame>().Single().Runner.confirmedState.Round);

			// SimulateClick is true only when the tap reaches the button.
			Assert.True(Element<tk2dUIItem>("ButtonOk", popup).SimulateClick());
			RunUntil(() => host.states.currentState is StateEnterName, 600);
			Assert.IsType<StateEnterName>(host.states.currentState);
		}

		[Fact]
		public void DojangTutorialIsMarkedPlayedAndRunsItsSteps()
		{
			Host host = BuildScene();
			StartMatch(host, GameMode.Tutorial, Opponent("Jae"));
			ViewTutorial tutorial = host.session.viewManager.GetView<ViewTutorial>();
			RunUntil(() => tutorial.state == View.State.SHOWING, 600);
			// The tutorial counts as played once its view shows.
			Assert.True(host.session.localPlayerStats.hasPlayedTutorial);

			tk2dTextMesh instruction = Element<tk2dTextMesh>("TextTutorial", tutorial);
			Assert.True(Element<tk2dUIItem>("ButtonNext", tutorial).SimulateClick());
			string forward = instruction.text;
			Assert.Equal(Globalizer.GetLocalizedPhrase("tutorial.forward"), forward);

			// The step completes two seconds after the highlighted button is pressed in play.
			RunUntil(() => instruction.text != forward, 600, () => "ButtonRight");
			Assert.Equal(Globalizer.GetLocalizedPhrase("tutorial.backward"), instruction.text);
		}

		[Fact]
		public void TutorialBackFromTheSecondStepReachesTheFirstThoughItIsATryIt()
		{
			Host host = BuildScene();
			// Two steps are made by hand: the first holds a TryItAction and has the second as its
			// child.
			TutorialStep first = ScriptableObject.CreateInstance<TutorialStep>(), second = ScriptableObject.CreateInstance<TutorialStep>();
			first.instructionId = "tutorial.tryit";
			first.actions = new List<TutorialAction> { ScriptableObject.CreateInstance<TryItAction>() };
			first.ChildSteps = new List<TutorialStep> { second };
			second.instructionId = "tutorial.done";
			second.actions = new List<TutorialAction>();
			second.ChildSteps = new List<TutorialStep>();
			ViewTutorial tutorial = host.session.viewManager.AddToActiveViews<ViewTutorial>();
			RunUntil(() => tutorial.state == View.State.SHOWING, 600);
			new GameObject("Tutorial").AddComponent<Tutorial>().Init(first, host.session.viewManager, host.session);

			Assert.True(Element<tk2dUIItem>("ButtonNext", tutorial).SimulateClick());
			// Next then Back must land on the first step again.
			Assert.True(Element<tk2dUIItem>("ButtonBack", tutorial).SimulateClick());
			Assert.Equal(Globalizer.GetLocalizedPhrase("tutorial.tryit"), Element<tk2dTextMesh>("TextTutorial", tutorial).text);
		}

		static TkdGameRunner OfflineRunner(string ai)
		{
			var runner = new TkdGameRunner();
			runner.Setup(new tkd_game.GameConfig { mode = tkd_game.GameConfig.Mode.OfflineAi, aiConfigFile = ai });
			return runner;
		}

		static TkdGameRunner NetworkRunner(int player, Guid localPeer, Guid remotePeer, IPEndPoint remote)
		{
			var runner = new TkdGameRunner();
			// Port 0 on loopback lets the system pick a free local port.
			runner.Setup(new tkd_game.GameConfig { mode = tkd_game.GameConfig.Mode.Network }, new TkdGameRunnerAvatarSetup(), new TkdGameRunnerNetworkSetup
			{
				LocalPeer = localPeer, RemotePeer = remotePeer, LocalPlayer = player, LocalAddress = new IPEndPoint(IPAddress.Loopback, 0), RemoteAddress = remote,
			});
			return runner;
		}

		static T Next<T>(ServiceClient c) where T : Message
		{
			var clock = Stopwatch.StartNew();
			Message m;
			// This polls for up to five seconds, dropping messages of other types and sleeping 1
			// ms when nothing has come; a TimeoutException follows if the wanted type never
			// arrives.
			while (clock.ElapsedMilliseconds < 5000)
				if (c.Recv(out m)) { if (m is T) return (T) m; }
				else Thread.Sleep(1);
			throw new TimeoutException("no " + typeof(T).Name);
		}

		/// <summary>Two accounts matched into a lobby on the stand-in server, up to LobbyGameRunning; then one runner each on its relay.</summary>
		static TkdGameRunner[] RunnersOfALobby(CloudServer server, ServiceClient[] c)
		{
			var ids = new Guid[2];
			for (int i = 0; i < 2; i++)
			{
				c[i] = new ServiceClient { TypeModel = new ZalmeVex() };
				c[i].Start(new IPEndPoint(IPAddress.Loopback, server.Port));
				c[i].Send(new Authenticate { Username = "p" + i, Password = "pw" });
				// The reply carries the account id, which later becomes the runner's LocalPeer.
				ids[i] = Next<Authenticate>(c[i]).AccountId;
				// Each client waits for its matchmaking status before the next one queues.
				c[i].Send(new MatchmakingSoloStart { Size = 2, Ranked = true, ResponseKey = 1 });
				Next<MatchmakingStatus>(c[i]);
			}
			foreach (ServiceClient client in c)
			{
				// Each ready check is sent back marked ready.
				LobbyReadyCheck check = Next<LobbyReadyCheck>(client);
				check.Ready = true;
				client.Send(check);
			}
			for (int i = 0; i < 2; i++)
			{
				Guid lobby = Next<LobbyOpen>(c[i]).LobbyId;
				Next<LobbyCharacterSelect>(c[i]);
				c[i].Send(new LobbyPickCharacter { LobbyId = lobby, Character = i, Locked = true });
			}
			return Enumerable.Range(0, 2).Select(i =>
			{
				LobbyGameRunning running = Next<LobbyGameRunning>(c[i]);
				// The lobby id becomes the remote peer and the public end point the relay; ToArray
				// runs these waits here, in client order.
				return NetworkRunner(i, ids[i], running.LobbyId, IPEndPoint.Parse(running.PublicEndPoint));
			}).ToArray();
		}

		/// <summary>Runs frames, feeding each runner the given input, until done or the limit.</summary>
		static void Play(Func<bool> done, int limit, Input2 input, params TkdGameRunner[] runners)
		{
			for (int i = 0; i < limit && !done(); i++)
			{
				Engine.RunFrames(1);
				// The engine frame runs first, then every runner gets the same input.
				foreach (TkdGameRunner r in runners) r.UpdateMultiplayer(input);
			}
		}

		[Fact]
		public void PausedLocalMatchStandsStill()
		{
			TkdGameRunner local = OfflineRunner("Passive");
			local.isPaused = true;
			Play(() => false, 300, new Input2(), local);
			Assert.Equal(SimulationPhase.Intro, local.confirmedPhase);
			Assert.Equal(0, local.confirmedState.PhaseFrame);
		}

		[Fact]
		public void OnlineMatchThroughTheRelayIgnoresPauseAndIsTheSameOnBothSides()
		{
			// The shorter arena time lets the match end within the loop.
			ArenaSim.ARENA_FRAMES = 300;
			// The server takes a free port, which server.Port reports.
			CloudServer server = new CloudServer(0).Start();
			var clients = new ServiceClient[2];
			TkdGameRunner[] runners = RunnersOfALobby(server, clients);
			TkdGameRunner host = runners[0], guest = runners[1];
			// Both sides are paused, yet the online match must still play through.
			host.isPaused = guest.isPaused = true;
			for (int i = 0; i < 5000 && (host.confirmedPhase != SimulationPhase.MatchOver || guest.confirmedPhase != SimulationPhase.MatchOver); i++)
			{
				Engine.RunFrames(1);
				// The host walks forward until the gap on its predicted state is at most 0.9, then
				// kicks low; the guest only sends Continue.
				bool near = host.predictedState.Player(1)->Position - host.predictedState.Player(0)->Position <= 0.9f;
				host.UpdateMultiplayer(new Input2 { ButtonForward = !near, ButtonLow = near, Action = tkd.Action.Continue });
				guest.UpdateMultiplayer(new Input2 { Action = tkd.Action.Continue });
			}
			// Teardown comes before the asserts, so a failing assert leaves nothing open.
			host.Dispose();
			guest.Dispose();
			foreach (ServiceClient c in clients) c.Shutdown();
			server.Stop();

			Assert.Equal(SimulationPhase.MatchOver, host.confirmedPhase);
			Assert.Equal(SimulationPhase.MatchOver, guest.confirmedPhase);
			Assert.True(host.confirmedState.Player(0)->Score > 0);
			Assert.Equal(host.confirmedState.Player(0)->Score, guest.confirmedState.Player(0)->Score);
			Assert.Equal(host.confirmedState.Player(1)->Score, guest.confirmedState.Player(1)->Score);
		}

		[Fact]
		public void StallingPastTenSecondsGoesHomeTimedOut()
		{
			Host host = BuildScene();
			ApplicationSession session = host.session;
			OpponentDefinition user = session.localPlayerStats.GetUserAvatarDefinition();
			session.gameDefinition = new GameDefinition { gameMode = GameMode.Multi, arena = Arena.Dojang, opponent = user, player = user };
			// The remote address answers nothing: no peer ever sends its inputs.
			session.GotoState(new StateGame(NetworkRunner(0, Guid.NewGuid(), Guid.NewGuid(), new IPEndPoint(IPAddress.Loopback, 9))), true);

			// At 9 seconds with no peer input the game still runs; by 11 it has gone home.
			Engine.RunSeconds(9f);
			Assert.IsType<StateGame>(host.states.currentState);
			Engine.RunSeconds(2f);
			var home = Assert.IsType<StateHome>(host.states.currentState);
			// The home state's reason is a private field, so it is read by reflection.
			Assert.Equal(StateHome.State.GameTimedOut, typeof(StateHome).GetField("state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(home));
		}
	}
}
