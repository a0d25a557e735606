/*
 * Unit tests for rules that need no server: state-machine call order, the tournament bracket, the
 * opponent database, the name/id encoding, version trimming and the Wrap extension. The
 * constructor and Dispose both reset the engine and clear PlayerPrefs, so the device id
 * NameIdSerializer saves doesn't carry over between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hello.ApplicationStateMachine;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RulesTests : IDisposable
	{
		public RulesTests() { Engine.Reset(); PlayerPrefs.DeleteAll(); }

		public void Dispose() { Engine.Reset(); PlayerPrefs.DeleteAll(); }

		/// <summary>
		/// Logs each lifecycle call under its name so the exact order can be asserted.
		/// </summary>
		class LogState : ApplicationState
		{
			readonly string _name; readonly List<string> _log;
			public LogState(string name, List<string> log) { _name = name; _log = log; }
			public override void Begin() { _log.Add(_name + ".Begin"); }
			public override void End() { _log.Add(_name + ".End"); }
			public override void Update() { _log.Add(_name + ".Update"); }
			public override string ToString() { return _name; }
		}

		[Fact]
		public void ChangeStateEndsTheOldForExitListenersThenInitListenersSeeTheNewBeforeItBegins()
		{
			List<string> log = new List<string>();
			ApplicationStateHandler<LogState> handler = new ApplicationStateHandler<LogState>();
			handler.StateExitHandler += s => log.Add("exit " + s);
			handler.StateInitHandler += s => log.Add("init " + s + (handler.currentState == s ? " current" : ""));
			// An Update with no state adds nothing to the log.
			handler.Update();
			handler.ChangeState(new LogState("a", log));
			handler.Update();
			handler.ChangeState(new LogState("b", log));
			// No "b.Update" is expected since no Update follows the second change.
			Assert.Equal(new[] { "init a current", "a.Begin", "a.Update", "a.End", "exit a", "init b current", "b.Begin" }, log);
		}

		static OpponentDefinition[] Entrants(params float[] difficulties)
		{
			// Entrant i is named "o" + i with the i-th difficulty, so e[i] matches leaf order.
			return difficulties.Select((d, i) => { OpponentDefinition o = ScriptableObject.CreateInstance<OpponentDefinition>(); o.firstName = "o" + i; o.difficulty = d; return o; }).ToArray();
		}

		[Fact]
		public void BracketTakesAPowerOfTwoInLeafOrderAndSimulatesOnlyTheOtherMatchesOfTheUsersDepth()
		{
			Tournament odd = new Tournament(Arena.Iran);
			// Six entrants are not a power of two: no tree is built and no tournament is in
			// progress.
			odd.CreateNewTournament(Entrants(1, 2, 3, 4, 5, 6));
			Assert.Null(odd.tree);
			Assert.False(odd.isInProgress);

			// No jitter: the higher difficulty wins, B on a tie (o2, o3).
			OpponentDefinition[] e = Entrants(5, 1, 2, 2, 9, 0, 3, 4);
			e[5].isUser = true;
			Tournament t = new Tournament(Arena.Iran);
			t.CreateNewTournament(e);
			TournamentMatch left = t.tree.PreMatchA, right = t.tree.PreMatchB;
			Assert.Same(e[4], right.PreMatchA.PreMatchA.Winner);
			Assert.Equal(2, t.GetNextMatchDepth());
			Assert.Same(e[4], t.GetNextMatchOpponent());
			Assert.True(right.PreMatchA.isCurrentUserMatch);
			Assert.False(left.PreMatchA.isCurrentUserMatch);

			// The user wins as B; the other depth-2 matches are simulated: o0, o3 (B on the tie)
			// and o7 win.
			t.SetMatchWonByUserAndSimulateRest();
			Assert.True(right.PreMatchA.isWinnerB);
			Assert.Same(e[0], left.PreMatchA.Winner);
			Assert.Same(e[3], left.PreMatchB.Winner);
			Assert.Same(e[7], right.PreMatchB.Winner);
			// The other depth-1 match is ready but not yet played.
			Assert.Equal(TournamentMatch.MatchState.ReadyForFight, left.State);
			Assert.Equal(1, t.GetNextMatchDepth());
			Assert.Same(e[7], t.GetNextMatchOpponent());

			// The user beats o7, and left is simulated: o0 (5) beats o3 (2) as A, leaving the
			// final at depth 0.
			t.SetMatchWonByUserAndSimulateRest();
			Assert.Same(e[0], left.Winner);
			Assert.True(left.isWinnerA);
			Assert.Equal(0, t.GetNextMatchDepth());
			Assert.Same(e[0], t.GetNextMatchOpponent());
			Assert.True(t.isInProgress);
			Assert.False(t.isWon);

			// The user sits in the right half, so winning the final makes the root's winner B.
			t.SetMatchWonByUserAndSimulateRest();
			Assert.True(t.isWon);
			Assert.False(t.isInProgress);
			Assert.True(t.tree.isWinnerB);
		}

		[Fact]
		public void ShippedRostersDrawTheUserFirstThenDistinctOpponentsOfTheArenasRoster()
		{
			OpponentDatabase db = OpponentDatabase.Instance;
			Assert.True(db.isValid());
			// Opponents shared by several rosters are counted once.
			OpponentDefinition[] all = db.GetAllOpponents();
			Assert.Equal(all.Length, all.Distinct().Count());
			// Every opponent returned also appears in the default or Korea roster.
			Assert.Subset(new HashSet<OpponentDefinition>(all), new HashSet<OpponentDefinition>(db.Opponents.Concat(db.OpponentsKorea)));

			OpponentDefinition user = ScriptableObject.CreateInstance<OpponentDefinition>();
			user.isUser = true;
			// Korea_Night draws from OpponentsKorea, the user taking slot 0 and seven distinct
			// opponents the rest.
			OpponentDefinition[] drawn = db.GetRandomAndUser(Arena.Korea_Night, 8, user);
			Assert.Same(user, drawn[0]);
			Assert.Equal(7, drawn.Skip(1).Distinct().Count());
			Assert.All(drawn.Skip(1), o => Assert.Contains(o, db.OpponentsKorea));
			// The Dojang reads the default roster; a roster must hold count entries, user's slot included.
			Assert.Equal(db.Opponents.Length, db.GetRandomAndUser(Arena.Dojang, db.Opponents.Length, user).Length);
			// Asking one more than the roster holds returns null.
			Assert.Null(db.GetRandomAndUser(Arena.Dojang, db.Opponents.Length + 1, user));
			Assert.Contains(db.GetRandomNonUser(Arena.Dojang), db.Opponents);
		}

		[Fact]
		public void ADuplicateIdInAnyRosterMakesTheDatabaseInvalid()
		{
			OpponentDatabase db = ScriptableObject.CreateInstance<OpponentDatabase>();
			OpponentDefinition[] roster = Entrants(1, 2);
			// Definitions shared by several rosters and a null slot in Rio still leave the
			// database valid.
			db.Opponents = db.OpponentsIran = db.OpponentsMexico = db.OpponentsKorea = db.OpponentsUSA = db.OpponentsTanzania = db.OpponentsShanghai = roster;
			db.OpponentsRio = new[] { null, roster[0], roster[1] };
			Assert.True(db.isValid());
			// Two users share the id "user".
			OpponentDefinition[] users = Entrants(1, 2);
			users[0].isUser = users[1].isUser = true;
			db.OpponentsRio = users;
			Assert.False(db.isValid());
		}

		[Fact]
		public void NameIdDataIsHashThenNameAndDecodesBackWithTheNameAfterTheFirstSeparator()
		{
			NameIdSerializer mine = new NameIdSerializer();
			// The first call saves a nonzero deviceId; the second reuses it.
			mine.GenerateForThisDevice("Kim::Lee");
			int deviceId = PlayerPrefs.GetInt("deviceId", 0);
			Assert.NotEqual(0, deviceId);
			mine.GenerateForThisDevice("Kim::Lee");
			Assert.Equal(deviceId, PlayerPrefs.GetInt("deviceId", 0));

			NameIdSerializer other = new NameIdSerializer();
			Assert.True(other.Decode(mine.data));
			Assert.Equal(mine.deviceIdHash, other.deviceIdHash);
			Assert.Equal("Kim::Lee", other.playerName);

			// Splits at the first "::": the hash is string.GetHashCode of the part before it and
			// the name is the rest, as "Kim::Lee" above came back whole.
			Assert.True(other.Decode("abc::Kim"));
			Assert.Equal(("abc").GetHashCode(), other.deviceIdHash);
			Assert.Equal("Kim", other.playerName);
			// A plain number is taken as the hash itself, with the name "Unknown".
			Assert.True(other.Decode("42"));
			Assert.Equal(42, other.deviceIdHash);
			Assert.Equal("Unknown", other.playerName);
			// An empty prefix, or text with no separator that isn't a number, is refused.
			Assert.False(other.Decode("::Kim"));
			Assert.False(other.Decode("abc"));
		}

		[Fact]
		public void TrimVersionKeepsThreePartsAndBadTextIsZero()
		{
			// Extra parts are dropped, a missing part becomes 0, non-numeric text gives "0.0.0"
			// and null an empty Version.
			Assert.Equal("1.2.3", VersionUtil.TrimVersion("1.2.3.4"));
			Assert.Equal("1.2.0", VersionUtil.TrimVersion("1.2"));
			Assert.Equal("0.0.0", VersionUtil.TrimVersion("one.two"));
			Assert.Equal(new Version(), VersionUtil.CreateVersionFromString(null));
		}

		[Fact]
		public void WrapMapsIntoMinUpToButNotIncludingMax()
		{
			// Result lies in [min, max): 7.5 → 7.5 − 5 = 2.5; −1 → 4; 5 → 0; 190 → 190 − 360 =
			// −170; −7 → −7 + 10 = 3; 2 in [10, 15) → 12.
			Assert.Equal(2.5f, 7.5f.Wrap(0f, 5f));
			Assert.Equal(4f, (-1f).Wrap(0f, 5f));
			Assert.Equal(0f, 5f.Wrap(0f, 5f));
			Assert.Equal(-170f, 190f.Wrap(-180f, 180f));
			Assert.Equal(3, (-7).Wrap(0, 5));
			Assert.Equal(0, (-5).Wrap(0, 5));
			Assert.Equal(12, 2.Wrap(10, 15));
		}
	}
}
