/*
 * Drives the boot, region, name-entry, home and settings menus end to end in the test engine,
 * against the cloud server that the "cloud" collection shares. Each test first boots the
 * ApplicationRunner as the Boot scene does. It then steps frames with Until until a view is active
 * and SHOWING, simulates tk2d clicks or keyboard input, and checks the saved LocalPlayerStats, the
 * ServiceClient2 singleton and the text of named view children. The constructor and Dispose reset
 * the engine, so objects from one test don't reach the next, and NewName gives each test its own
 * account name on the shared server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// xUnit runs tests of one collection one after another, so these menu tests never drive the
	/// shared server at the same time.
	/// </summary>
	[Collection("cloud")]
	public class MenuTests : IDisposable
	{
		/// <summary>
		/// Set by Boot and read by Until and the assertions, so each test must call Boot before
		/// anything else.
		/// </summary>
		ApplicationSession session;

		public MenuTests()
		{
			// The server is started before the engine is reset and the GUI scene installed;
			// clearing PlayerPrefs means each test starts with no saved preferences.
			CloudServerFixture.EnsureStarted();
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			GuiScene.Install();
		}

		public void Dispose() { Engine.Reset(); }

		/// <summary>Boots as the Boot scene does (with its audio handler): a first run, or, given a name, a later run in the Localhost mode.</summary>
		void Boot(string name = null)
		{
			// With a name, the stats are written as a finished first boot in Localhost mode, which
			// the Home and Settings tests rely on to reach ViewHome.
			if (name != null)
			{
				LocalPlayerStats stats = LocalPlayerStats.Load();
				stats.hasPlayerFirstBoot = true;
				stats.serviceClientMode = "Localhost";
				stats.name = name;
				stats.networkToken = "token";
				stats.Save();
			}
			new GameObject("AudioHandler").AddComponent<AudioHandler>();
			new GameObject("ApplicationRunner").AddComponent<ApplicationRunner>();
			// Eight frames run before autostartState is read; Until still checks for a null view
			// manager in case it isn't created yet.
			Engine.RunFrames(8);
			session = ApplicationRunner.autostartState.session;
		}

		static string NewName()
		{
			// Maps each hex digit of a fresh GUID to a lowercase letter by its char code mod 26
			// and keeps ten, e.g. '0' (48) gives 48 % 26 = 22, 'w'; names are letters only.
			return new string(Guid.NewGuid().ToString("N").Select(c => (char)('a' + c % 26)).Take(10).ToArray());
		}

		/// <summary>Runs frames (with real time passing for the server) until the view is shown.</summary>
		T Until<T>(Func<bool> done = null) where T : View
		{
			T view = session.viewManager == null ? null : session.viewManager.GetView<T>();
			Stopwatch clock = Stopwatch.StartNew();
			// Keeps stepping until the view exists, is active, is SHOWING and the optional extra
			// condition holds.
			while (view == null || !session.viewManager.ActiveViews.Contains(view) || view.state != View.State.SHOWING || (done != null && !done()))
			{
				// A 20-second wall-clock limit turns a stuck menu into a failed assertion instead
				// of a hung test run.
				Assert.True(clock.ElapsedMilliseconds < 20000, "timed out waiting for " + typeof(T).Name);
				Engine.RunFrames(3);
				// Sleeping between frame batches gives the server real time to answer.
				Thread.Sleep(1);
				if (view == null && session.viewManager != null) view = session.viewManager.GetView<T>();
			}
			return view;
		}

		static T Find<T>(Component view, string name) where T : Component
		{
			// Searches inactive children too; First throws when no child has the name.
			return view.GetComponentsInChildren<T>(true).First(c => c.name == name);
		}

		static void Click(Component view, string button)
		{
			// The button name is the failure message; two frames let the click's handlers run.
			Assert.True(Find<tk2dUIItem>(view, button).SimulateClick(), button);
			Engine.RunFrames(2);
		}

		[Fact]
		public void ChoosingTheRegionSavesItAndSetsTheServerMode()
		{
			Boot();
			ViewSelectRegion view = Until<ViewSelectRegion>();
			Click(view, "RegionEurope");
			LocalPlayerStats saved = LocalPlayerStats.Load();
			Assert.Equal("Europe", saved.viewSelectRegion);
			Assert.Equal("WestEurope", saved.serviceClientMode);
			// Reflection reads the client's private _serviceMode, so the test checks the live
			// client got the mode, not only the saved stats.
			Assert.Equal(ServiceClientMode.WestEurope, typeof(ServiceClient2).GetField("_serviceMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ServiceClient2.Instance));
		}

		[Fact]
		public void EnterNameRefusesABadNameThenCreatesTheAccountSavesItAndGoesHome()
		{
			// A first run: the region screen is left for the stand-in's Localhost mode, and the first fight (MatchTests) is skipped.
			Boot();
			Until<ViewSelectRegion>();
			ServiceClient2.Instance.SetServiceModeFromString("Localhost");
			session.GotoState(new StateEnterName());
			// The extra condition waits until the keyboard is open, since the name is typed
			// through it.
			ViewChangeName view = Until<ViewChangeName>(() => TouchScreenKeyboard.visible);
			tk2dTextMesh status = Find<tk2dTextMesh>(view, "TextStatus");
			TouchScreenKeyboard.SimulateType("R2D2");
			Engine.RunFrames(2);
			Click(view, "ButtonSubmitName");
			// "R2D2" is refused with status text and the submit button is hidden.
			Assert.Equal("Invalid name", status.text);
			Assert.False(Find<Transform>(view, "ButtonSubmitName").gameObject.activeSelf);

			string name = NewName();
			// The keyboard opens again before the second name is typed.
			Until<ViewChangeName>(() => TouchScreenKeyboard.visible);
			TouchScreenKeyboard.SimulateType(name);
			TouchScreenKeyboard.SimulateDone();
			// SimulateDone submits the name; waiting on the status text covers the server round
			// trip.
			Until<ViewChangeName>(() => status.text == "Authentication Successful");
			// The done keyboard submitted once: the submit button is let go.
			Assert.Null(Find<Button>(view, "ButtonSubmitName").Click);
			Assert.Equal(name, ServiceClient2.Instance.Username);
			Until<ViewHome>();
			LocalPlayerStats saved = LocalPlayerStats.Load();
			Assert.Equal(name, saved.name);
			Assert.True(saved.hasPlayerFirstBoot && !string.IsNullOrEmpty(saved.networkToken));
			Assert.True(ServiceClient2.Instance.IsAuthenticated);
			Assert.Equal(name, Find<tk2dTextMesh>(session.viewManager.GetView<ViewHome>(), "TextPlayerName").text);
		}

		[Fact]
		public void HomeLogsInWithTheSavedNameShowsRankKeysVersionAndTheWelcomeStoryOnce()
		{
			string name = NewName();
			Boot(name);
			// Waiting for a positive rank ensures the rank label has a value to compare.
			ViewHome home = Until<ViewHome>(() => ServiceClient2.Instance.IsAuthenticated && ServiceClient2.Instance.Rank > 0);
			Engine.RunFrames(1);
			Assert.Equal(name, ServiceClient2.Instance.Username);
			Assert.Equal(ServiceClient2.Instance.Rank.ToString(), Find<tk2dTextMesh>(home, "TextRankNumber").text);
			Assert.Equal(session.localPlayerStats.keys.ToString(), Find<tk2dTextMesh>(home, "textNumberOfKeys").text);
			Assert.Equal(session.versionString, Find<tk2dTextMesh>(home, "TextVersion").text);
			ViewStoryPopup story = session.viewManager.GetView<ViewStoryPopup>();
			Assert.Contains(story, session.viewManager.ActiveViews);
			Assert.True(LocalPlayerStats.Load().hasSeenWelcomeDialog);

			// Entering home again must not show the story popup, since hasSeenWelcomeDialog is now
			// saved.
			session.GotoState(new StateHome());
			Until<ViewHome>();
			Assert.DoesNotContain(story, session.viewManager.ActiveViews);
		}

		[Fact]
		public void SettingsSwitchSoundAndMusicMailFeedbackChangeRegionAndShowCredits()
		{
			Boot(NewName());
			ViewHome home = Until<ViewHome>();
			// The welcome story shows on this first home visit and is closed before Options is
			// pressed.
			Click(Until<ViewStoryPopup>(), "ButtonOk");
			Click(home, "ButtonOptions");
			ViewSettings view = Until<ViewSettings>();
			Click(view, "ButtonSound");
			Click(view, "ButtonMusic");
			LocalPlayerStats saved = LocalPlayerStats.Load();
			Assert.True(saved.hasTurnedOffSoundEffects && saved.hasTurnedOffMusic);
			Assert.True(AudioMixer.Instance.GetBus("SFX").Mute && AudioMixer.Instance.GetBus("Music").Mute);
			Assert.True(Find<Transform>(view.ButtonSound, "Disabled").gameObject.activeSelf);
			Click(view, "ButtonSound");
			Assert.False(AudioMixer.Instance.GetBus("SFX").Mute);

			Click(view, "ButtonFeedback");
			ViewDialog dialog = Until<ViewDialog>();
			// Console output is captured around the OK click, where the mail link is expected to
			// appear; finally restores Console.Out even if the click fails.
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try { Click(dialog, "ButtonOk"); }
			finally { Console.SetOut(console); }
			Assert.Contains("OpenURL: mailto:feedback@example.com?subject=Feedback&body=Write%20your%20feedback%20here.%0a%0aModel:", log.ToString());
			Assert.True(Until<ViewSettings>().inputEnabled);
			Assert.DoesNotContain(dialog, session.viewManager.ActiveViews);

			// A result may show the next dialog, which stays up and answers for itself.
			ViewDialog.DialogResult? answer = null;
			// The first dialog's result callback reuses the same dialog to show a second one.
			dialog.Show(session.viewManager, "1", "first", "ok", "cancel", r => dialog.Show(session.viewManager, "2", "second", "ok", "cancel", s => answer = s));
			Click(Until<ViewDialog>(), "ButtonOk");
			// Thirty frames give the first dialog's close time to finish; the dialog must still be
			// up, showing the second text.
			Engine.RunFrames(30);
			Assert.Contains(dialog, session.viewManager.ActiveViews);
			Assert.Equal("second", Find<tk2dTextMesh>(dialog, "TextBody").text);
			Click(Until<ViewDialog>(), "ButtonCancel");
			Assert.Equal(ViewDialog.DialogResult.Cancel, answer);

			Click(view, "ButtonRegion");
			// The region button clears the saved mode to an empty string before the region view
			// opens.
			Assert.Equal("", LocalPlayerStats.Load().serviceClientMode);
			Click(Until<ViewSelectRegion>(), "RegionOceania");
			Until<ViewSettings>();
			// Oceania is saved as the SoutheastAsia mode.
			Assert.Equal("SoutheastAsia", LocalPlayerStats.Load().serviceClientMode);

			// The scene's credit animation is empty here, so it ends at once and the credits go back to settings.
			Click(view, "ButtonCredits");
			// Assert.Same checks the credits return to the same settings view instance.
			Assert.Same(view, Until<ViewSettings>());
			Assert.Equal("Credits\n\nMade by the game's team.", Find<tk2dTextMesh>(session.viewManager.GetView<ViewCredits>(), "TextBody").text);
		}
	}
}
