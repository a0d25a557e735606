/*
 * Exercises the cloud service client against a locally started server, moving the engine frame by
 * frame until a reply or state change arrives. Each test starts from a reset engine and the shared
 * client instance in Localhost mode, and uses a fresh random username so accounts never collide
 * across tests. RunUntil is the common wait: it pumps one frame, sleeps briefly and fails after
 * five seconds. Login builds on it by waiting for the authenticate reply flag. The tests cover
 * account creation and wrong passwords, matching replies to pending requests by key, reset on
 * connection loss, and matchmaking outcomes.
 */
using System;
using System.Diagnostics;
using System.Threading;
using FENVIBEXCloudService;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("cloud")]
	public class ServiceClient2Tests : IDisposable
	{
		readonly ServiceClient2 _client;
		/// <summary>
		/// "n" plus the first eight hex digits of a new GUID, e.g. "n3f2a9c01", gives each test
		/// instance an account name not used before.
		/// </summary>
		readonly string _name = "n" + Guid.NewGuid().ToString("N").Substring(0, 8);

		public ServiceClient2Tests()
		{
			CloudServerFixture.EnsureStarted();
			Engine.Reset();
			_client = ServiceClient2.Instance;
			_client.SetServiceModeFromString("Localhost");
		}

		public void Dispose() { Engine.Reset(); }

		static void RunUntil(Func<bool> done)
		{
			var clock = Stopwatch.StartNew();
			// The condition is checked only after a frame has run, so every call pumps at least
			// one frame before a flag left over from an earlier call can end the wait.
			do
			{
				Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
				Engine.RunFrames(1);
				Thread.Sleep(2);
			} while (!done());
		}

		void Login(string password)
		{
			_client.Authenticate(_name, password);
			RunUntil(() => _client.AuthenticateReplied);
		}

		[Fact]
		public void AuthenticateCreatesTheAccountAndAWrongPasswordLeavesItUnauthenticated()
		{
			Login("token");
			Assert.True(_client.IsAuthenticated);
			Assert.Equal(_name, _client.Username);
			Assert.NotEqual(Guid.Empty, _client.AccountId);
			// A second login under the same name with a different password is expected to drop
			// authentication and clear the account id back to Guid.Empty.
			Login("other token");
			Assert.False(_client.IsAuthenticated);
			Assert.Equal(Guid.Empty, _client.AccountId);
		}

		[Fact]
		public void AReplyAnswersOnlyThePendingRequestWithItsKeyElseTheRequestTimesOut()
		{
			Login("token");
			StatisticsListing statistics = null;
			_client.SendWithResponse<StatisticsListing, StatisticsListing>(new StatisticsListing(), (q, r, d) => statistics = r);
			RunUntil(() => statistics != null);
			Assert.True(statistics.UsersOnline >= 1);

			string answer = null;
			// The trailing 1 is the timeout given to this request; the callback records either
			// "reply" or the error's message, so a null answer means nothing has come back yet.
			_client.SendWithResponse<FriendListRequest, FriendList>(new FriendListRequest(), (q, r, d) => answer = r != null ? "reply" : d.Message, 1);
			_client.Send(new StatisticsListing { ResponseKey = 99 }); // answered under key 99, not the pending key
			RunUntil(() => answer != null);
			Assert.Equal("Request to server timed out", answer);
		}

		[Fact]
		public void AConnectionErrorResetsTheState()
		{
			Login("token");
			Assert.Equal(1, _client.Rank);
			// Stopping the server is expected to make the client clear its username,
			// authentication and rank on its own, which the wait and the asserts below observe.
			CloudServerFixture.Stop();
			RunUntil(() => _client.Username == string.Empty);
			Assert.False(_client.IsAuthenticated);
			Assert.Equal(0, _client.Rank);
			CloudServerFixture.EnsureStarted();
			// Even with the server back, thirty frames of the reauth coroutine are expected to
			// leave the client unauthenticated.
			_client.StartCoroutine(_client.AttemptReauth());
			Engine.RunFrames(30);
			Assert.False(_client.IsAuthenticated);
		}

		[Fact]
		public void MatchmakingTellsEachCallerItsOwnOutcome()
		{
			// Not signed in: the caller is told why.
			ServiceMatchmaking.Result result = null;
			_client.StartCoroutine(new ServiceMatchmaking("1.0.0", "Localhost").Begin(0, r => result = r));
			Engine.RunFrames(2);
			Assert.Equal("not authenticated", Assert.IsType<ServiceMatchmaking.Error>(result).Message);

			// A second Begin while the first searches is refused; the first goes on to its own end.
			Login("token");
			var matchmaking = new ServiceMatchmaking("1.0.0", "Localhost");
			ServiceMatchmaking.Result first = null, second = null;
			// Both coroutines begin on the same matchmaking object, so the second is refused at
			// once while the first stays pending until Cancel gives it a UserCancel.
			_client.StartCoroutine(matchmaking.Begin(0, r => first = r));
			_client.StartCoroutine(matchmaking.Begin(0, r => second = r));
			Assert.IsType<ServiceMatchmaking.Error>(second);
			Assert.Null(first);
			matchmaking.Cancel();
			Assert.IsType<ServiceMatchmaking.UserCancel>(first);
		}
	}
}
