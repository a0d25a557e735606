using System;
using System.Diagnostics;
using System.Net;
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
			Login("other token");
			Assert.False(_client.IsAuthenticated);
			Assert.Equal(Guid.Empty, _client.AccountId);
		}

		[Fact]
		public void MatchmakingWithAnotherPlayerReachesLobbyGameRunning()
		{
			Login("token");
			var other = new ServiceClient { TypeModel = new ZalmeVex() };
			other.Start(new IPEndPoint(IPAddress.Loopback, 10100));
			other.Send(new Authenticate { Username = _name + "b", Password = "pw" });
			other.Send(new MatchmakingSoloStart { Size = 2, Ranked = true });
			ServiceMatchmaking.Result result = null;
			LobbyGameRunning otherRunning = null;
			_client.StartCoroutine(new ServiceMatchmaking("1.0", "Localhost").Begin(5, r => result = r));
			RunUntil(() =>
			{
				Message m;
				while (other.Recv(out m))
					if (m is LobbyReadyCheck check) { check.Ready = true; other.Send(check); }
					else if (m is LobbyCharacterSelect select) other.Send(new LobbyPickCharacter { LobbyId = select.LobbyId, Character = 2, Locked = true });
					else if (m is LobbyGameRunning running) otherRunning = running;
				return result != null && otherRunning != null;
			});
			other.Shutdown();
			var found = Assert.IsType<ServiceMatchmaking.GameFound>(result);
			Assert.Equal(_client.AccountId, found.LocalPeerId);
			Assert.Equal(otherRunning.LobbyId, found.RemotePeerId);
			Assert.Equal("127.0.0.1:" + CloudServerFixture.EnsureStarted().RelayPort, found.LobbyGameRunning.PublicEndPoint);
			Assert.Equal(5, found.Players[found.LocalPlayerNumber].Character);
			Assert.Equal(2, found.Players[found.OpponentPlayerNumber].Character);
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
			CloudServerFixture.Stop();
			RunUntil(() => _client.Username == string.Empty);
			Assert.False(_client.IsAuthenticated);
			Assert.Equal(0, _client.Rank);
			CloudServerFixture.EnsureStarted();
			_client.StartCoroutine(_client.AttemptReauth());
			Engine.RunFrames(30);
			Assert.False(_client.IsAuthenticated);
		}
	}
}
