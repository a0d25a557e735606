using System.Collections.Generic;
using RenvaTra.ChainReaction;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class FrameworkTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so this runs before every one; the language
		/// and key checks read what is saved and need nothing carried over.
		/// </summary>
		public FrameworkTests()
		{
			Engine.Reset();
			PlayerPrefs.DeleteAll();
		}

		[Fact]
		public void BootLoadsTheLanguageThroughStateLoadThenBeginsStateBoot()
		{
			// Adding the runner starts the boot, and eight frames are expected to take it through
			// StateLoad into StateBoot.
			new GameObject("ApplicationRunner").AddComponent<ApplicationRunner>();
			Engine.RunFrames(8);

			ApplicationSession session = ApplicationRunner.autostartState.session;
			Assert.Equal("english", session.languageSettings.CurrentLanguage);
			Assert.Equal("english", PlayerPrefs.GetString(LanguageSettings.CURRENT_LANGUAGE_KEY));
			Assert.True(Globalizer.isReady);
			Assert.Equal("Loading", Globalizer.GetLocalizedPhrase("loading.loading"));
			// StateBoot has begun: the first-boot key gift is saved.
			Assert.Equal(ApplicationSetting.Instance.startingKeys, LocalPlayerStats.Load().keys);
		}

		[Fact]
		public void LanguageIsTheOverrideThenASupportedSavedOneThenTheSystemsOrEnglish()
		{
			// An override wins even when unsupported, and is saved.
			Assert.Equal("swedish", new LanguageSettings("swedish").CurrentLanguage);
			Assert.Equal("swedish", PlayerPrefs.GetString(LanguageSettings.CURRENT_LANGUAGE_KEY));
			// Phrases the language lacks come from the default language.
			Assert.Equal("Loading", Globalizer.GetLocalizedPhrase("loading.loading"));
			// A key that no language has comes back as itself.
			Assert.Equal("no.such.key", Globalizer.GetLocalizedPhrase("no.such.key"));

			// The saved one is unsupported, so the system's language or English is chosen and saved.
			Assert.Equal(SupportedLanguages.English, new LanguageSettings(SupportedLanguages.Unknown).CurrentLanguage);
			Assert.Equal(SupportedLanguages.English, PlayerPrefs.GetString(LanguageSettings.CURRENT_LANGUAGE_KEY));
		}

		[Fact]
		public void PlayerStatsGiveEachGiftOnceUseKeysAndCapThemAcrossSaves()
		{
			LocalPlayerStats stats = LocalPlayerStats.Load();
			Assert.Equal("Player", stats.name);
			// Nothing has been given yet, so no key can be prepared.
			Assert.False(stats.PrepareUseKey());

			// The first-boot gift is given only once: the second call, on a copy loaded afresh,
			// adds nothing, so 5 is held rather than 10.
			stats.IncreaseWithFirstBootGift(5);
			LocalPlayerStats.Load().IncreaseWithFirstBootGift(5);
			Assert.Equal(5, LocalPlayerStats.Load().keys);

			stats = LocalPlayerStats.Load();
			// Ordinary increases stop at MaxKeys: 5 + 100 is saved as MaxKeys.
			stats.IncreaseKeys(100);
			Assert.Equal(ApplicationSetting.Instance.MaxKeys, LocalPlayerStats.Load().keys);

			// The tutorial gift goes above the cap, and again only once across saves: MaxKeys + 3.
			stats.IncreaseKeysWithTutorialGift(3);
			LocalPlayerStats.Load().IncreaseKeysWithTutorialGift(3);
			stats = LocalPlayerStats.Load();
			Assert.Equal(ApplicationSetting.Instance.MaxKeys + 3, stats.keys);
			// Above the cap an increase keeps the keys held.
			stats.IncreaseKeys(1);
			Assert.Equal(ApplicationSetting.Instance.MaxKeys + 3, stats.keys);

			// UseKey needs PrepareUseKey first; it clears the prepared flag and saves one key
			// fewer, MaxKeys + 2.
			Assert.True(stats.PrepareUseKey());
			stats.UseKey();
			Assert.False(stats.isPreparedToUseKey);
			Assert.Equal(ApplicationSetting.Instance.MaxKeys + 2, LocalPlayerStats.Load().keys);
		}

		[Fact]
		public void TournamentIsSavedAndLoadedWithItsBracket()
		{
			// Entrants get a difficulty equal to their index, and entrant 0 plays as the user.
			OpponentDefinition[] entrants = new OpponentDefinition[4];
			for (int i = 0; i < entrants.Length; i++)
			{
				entrants[i] = ScriptableObject.CreateInstance<OpponentDefinition>();
				entrants[i].firstName = "opponent" + i;
				entrants[i].difficulty = i;
			}
			entrants[0].isUser = true;
			Tournament tournament = new Tournament(Arena.Korea_Night);
			tournament.CreateNewTournament(entrants);
			tournament.SetMatchWonByUserAndSimulateRest();

			// The round trip matches entrants back to the same objects, so the next opponent is
			// the very instance.
			Tournament loaded = Tournament.Deserialize(tournament.Serialize(), entrants);
			// Korea_Night shares Korea's save slot.
			Assert.Equal(Arena.Korea, loaded.arena);
			Assert.True(loaded.isInProgress);
			Assert.Equal(0, loaded.GetNextMatchDepth());
			Assert.Same(tournament.GetNextMatchOpponent(), loaded.GetNextMatchOpponent());

			// A winner no longer known makes the bracket invalid.
			Assert.False(Tournament.Deserialize(tournament.Serialize(), new[] { entrants[0], entrants[1] }).isInProgress);

			// Loaded for the night arena, it is the night arena's, though the slot is Korea's.
			tournament.Save();
			Assert.Equal(Arena.Korea_Night, Tournament.Load(Arena.Korea_Night, entrants[0]).arena);

			// A slot holding text that is not JSON loads as a tournament with no bracket.
			PlayerPrefs.SetString("tournament-" + (int)Arena.Korea, "{ not json");
			Assert.Null(Tournament.Load(Arena.Korea, entrants[0]).tree);
		}

		[Fact]
		public void ChainReactionRunsItsEventsInOrderWaitingOnDelaysAndGroups()
		{
			float now = 0;
			List<string> log = new List<string>();
			bool ready = false;
			ChainReaction chain = new ChainReaction();
			// The chain reads time only through timeProvider, so setting now moves its clock.
			chain.timeProvider = () => now;
			chain.AddAction(() => log.Add("a"));
			chain.AddDelay(1f);
			chain.AddAction(() => log.Add("b"));
			chain.WaitUntil(() => ready);
			chain.Add(new ChainReactionGroupEvent(new IChainReactionEvent[] {
				new ChainReactionDelayEvent(2f),
				new ChainReactionEvent() { OnEnd = () => log.Add("quick") } }));
			chain.AddAction(() => log.Add("c"));

			// The clock is set once per run, so only the chosen times matter, not the number of
			// frames.
			System.Action<float, int> run = (time, frames) => { now = time; for (int i = 0; i < frames; i++) chain.Update(); };
			// At time 0, a runs and the one-second delay begins; three updates at the same time do
			// not end it.
			run(0f, 3);
			Assert.Equal(new[] { "a" }, log);
			// At time 1 the delay ends and b runs, but WaitUntil holds while ready is false.
			run(1f, 5);
			Assert.Equal(new[] { "a", "b" }, log);
			ready = true;
			// The group starts at time 1: its plain event ends at once and logs quick, but the
			// group waits on its two-second delay.
			run(1f, 5);
			Assert.Equal(new[] { "a", "b", "quick" }, log);
			// At time 3 the delay ends, the group finishes and c runs in the same update; the
			// chain empties only on the next update.
			run(3f, 1);
			Assert.Equal(new[] { "a", "b", "quick", "c" }, log);
			Assert.False(chain.isEmpty);
			run(3f, 1);
			Assert.True(chain.isEmpty);
		}

		[Fact]
		public void ChainReactionRunnerMovesAlongTheEnginesClock()
		{
			ChainReactionRunner runner = ChainReactionRunner.Create();
			// Halfway through, x lies within a loose range; once the second has passed, it is
			// exactly 10.
			runner.ToLocalPosition(new Vector3(10f, 0f, 0f), 1f);
			Engine.RunSeconds(0.5f);
			Assert.InRange(runner.transform.localPosition.x, 3f, 7f);
			Engine.RunSeconds(1f);
			Assert.Equal(10f, runner.transform.localPosition.x);
		}

		[Fact]
		public void AnAnimationPlayedFromItsStartRunsFromThereWhereverTheClipStood()
		{
			float now = 0;
			Animation animation = new GameObject("Animated").AddComponent<Animation>();
			animation.AddClip(new AnimationClip { length = 2f }, "In");
			// The clip stands at 1.5 of its 2 seconds, yet it is played from its start, so half a
			// second later it reads 0.5.
			animation["In"].time = 1.5f;
			ChainReaction chain = new ChainReaction();
			chain.timeProvider = () => now;
			chain.Add(new AnimationPlaybackEvent(animation, "In", AnimationPlaybackEvent.Direction.Forward, true));
			chain.Update();
			now = 0.5f;
			chain.Update();
			Assert.Equal(0.5f, animation["In"].time, 3);
		}

		[Fact]
		public void MusicStoppedAndAskedForAgainWhileFadingPlaysOn()
		{
			new GameObject("AudioHandler").AddComponent<AudioHandler>();
			AudioInterface.PlayDefinedSound("MenuMusic", "PlayMenuMusic");
			Engine.RunSeconds(0.5f);
			// The stop begins a fade, and the music is asked for again before the fade ends.
			AudioInterface.GenericAction("StopMusic");
			AudioInterface.PlayDefinedSound("MenuMusic", "PlayMenuMusic");
			Engine.RunSeconds(2f);
			Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => s.isPlaying && s.volume > 0f);
		}

		[Fact]
		public void AMutedBusMutesTheChannelsRoutedToItAndToTheBusesUnderIt()
		{
			new GameObject("AudioHandler").AddComponent<AudioHandler>();
			AudioInterface.GenericAction("SetBusMuteValue", "Music", false);
			AudioInterface.GenericAction("SetBusMuteValue", "SFX", true);
			// The Dojang effects route the FX channel to the FXDojang bus, which is expected to be
			// muted along with SFX.
			AudioInterface.GenericAction("SetAudioEffects", Arena.Dojang);
			AudioChannel fx = AudioMixer.Instance.GetChannel("FX");
			Assert.Equal("FXDojang", fx.OutputBus.name);

			// Play returns the source it starts, and its mute flag shows the bus state at that
			// moment.
			Assert.True(fx.Play(null, 0f, false).mute);
			Assert.False(AudioMixer.Instance.GetChannel("MenuMusic").Play(null, 0f, true).mute);
			AudioInterface.GenericAction("SetBusMuteValue", "SFX", false);
			Assert.False(fx.Play(null, 0f, false).mute);
		}

		[Fact]
		public void UICallbackStackCallsOnlyTheTopAndPopsOnlyTheTopsName()
		{
			List<string> log = new List<string>();
			UICallbackStack<string> stack = new UICallbackStack<string>("test");
			// With nothing pushed, an invoke is dropped.
			stack.Invoke("dropped");
			stack.Push("a", x => log.Add("a:" + x));
			stack.Push(typeof(ViewHome), x => log.Add("home:" + x));
			stack.Invoke("1");
			// a is not on top, so this pop does nothing and ViewHome keeps receiving.
			stack.Pop("a");
			Assert.True(stack.Check(typeof(ViewHome)));
			stack.Invoke("2");
			stack.Pop(typeof(ViewHome));
			stack.Invoke("3");
			// 1 and 2 reach home while it is on top; 3 reaches a once home is popped.
			Assert.Equal(new[] { "home:1", "home:2", "a:3" }, log);
		}
	}
}
