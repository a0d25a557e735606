using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FENVIBEXCloudService;
using Xunit;

namespace Tests
{
	public class CloudTests : IDisposable
	{
		readonly CloudServer _server = new CloudServer(0).Start();

		public void Dispose() { _server.Stop(); }

		ServiceClient Connect()
		{
			var c = new ServiceClient { TypeModel = new ZalmeVex() };
			c.Start(new IPEndPoint(IPAddress.Loopback, _server.Port));
			Assert.True(c.Running);
			return c;
		}

		static T Next<T>(ServiceClient c, Action<Message> skipped = null) where T : Message
		{
			var clock = Stopwatch.StartNew();
			while (clock.ElapsedMilliseconds < 5000)
			{
				Message m;
				if (c.Recv(out m)) { if (m is T) return (T)m; if (skipped != null) skipped(m); }
				else System.Threading.Thread.Sleep(1);
			}
			throw new TimeoutException("no " + typeof(T).Name + (c.Error != null ? ": " + c.Error.Message : ""));
		}

		Authenticate Login(string name, string password)
		{
			var c = Connect();
			c.Send(new Authenticate { Username = name, Password = password });
			var reply = Next<Authenticate>(c);
			c.Shutdown();
			return reply;
		}

		[Fact]
		public void FirstLoginCreatesTheAccountAndLaterLoginsNeedItsPassword()
		{
			var created = Login("kim", "secret");
			Assert.True(created.Success);
			Assert.NotEqual(Guid.Empty, created.AccountId);
			Assert.Equal(created.AccountId, Login("kim", "secret").AccountId);
			Assert.False(Login("kim", "wrong").Success);
		}

		[Fact]
		public void TwoPlayersAreMatchedIntoALobbyThatReachesGameRunningAndRelaysTheirPackets()
		{
			var c = new[] { Connect(), Connect() };
			var ids = new Guid[2];
			for (int i = 0; i < 2; i++)
			{
				c[i].Send(new Authenticate { Username = "p" + i, Password = "pw" });
				ids[i] = Next<Authenticate>(c[i]).AccountId;
				c[i].Send(new MatchmakingSoloStart { Size = 2, Ranked = true, ResponseKey = 1 });
				var status = Next<MatchmakingStatus>(c[i]);
				Assert.Equal(1, status.ResponseKey);
				Assert.NotEqual(Guid.Empty, status.Group);
			}
			foreach (var client in c)
			{
				var check = Next<LobbyReadyCheck>(client);
				check.Ready = true;
				client.Send(check);
			}
			for (int i = 0; i < 2; i++)
			{
				var lobby = Next<LobbyOpen>(c[i]).LobbyId;
				Next<LobbyCharacterSelect>(c[i]);
				c[i].Send(new LobbyPickCharacter { LobbyId = lobby, Character = 3 + i, Locked = true });
			}
			LobbyPlayerUpdate update = null;
			var running = new[] { Next<LobbyGameRunning>(c[0]), Next<LobbyGameRunning>(c[1], m => update = m as LobbyPlayerUpdate ?? update) };
			Assert.Equal(running[0].LobbyId, running[1].LobbyId);
			Assert.Equal("127.0.0.1:" + _server.RelayPort, running[0].PublicEndPoint);
			Assert.Equal(new[] { 3, 4 }, update.Players.Select(p => p.Character));
			Assert.Equal(1, update.LocalPlayerNumber);

			var udp = new[] { new UdpClient(0), new UdpClient(0) };
			var relay = new IPEndPoint(IPAddress.Loopback, _server.RelayPort);
			Func<int, byte[]> packet = i => ids[i].ToByteArray().Concat(running[i].LobbyId.ToByteArray()).Concat(new byte[] { (byte)i }).ToArray();
			udp[1].Send(packet(1), 33, relay);
			System.Threading.Thread.Sleep(100);
			udp[0].Send(packet(0), 33, relay);
			udp[1].Client.ReceiveTimeout = 5000;
			var from = new IPEndPoint(IPAddress.Any, 0);
			Assert.Equal(packet(0), udp[1].Receive(ref from));
		}
	}
}
