// Stand-in for the game's cloud server (not the real service): accounts, listings, feedback, matchmaking into a
// two-player lobby of one region and version, and the UDP game relay, on 127.0.0.1 only. Start: dotnet run --project
// stubs/CloudServer [-- --port N --news FILE --notices FILE]; FILE is a JSON array of News / Notice objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using FENVIBEXCloudService;
using ProtoBuf;

public class CloudServer
{
	class Account { public string Name, Password; public Guid Id; public int Rank = 1; }
	class Conn { public TcpClient Tcp; public NetworkStream Stream; public Account Account; public Guid Group; public int Size; public string Region, Version; public Lobby Lobby; }
	class Lobby
	{
		public Guid Id = Guid.NewGuid();
		public Conn[] Members;
		public Guid[] Ids;
		public bool[] Ready = new bool[2];
		public LobbyPlayer[] Players;
		public IPEndPoint[] Addresses = new IPEndPoint[2];
		public bool Running;
	}

	readonly ZalmeVex _model = new ZalmeVex();
	readonly object _lock = new object();
	readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
	readonly List<Conn> _conns = new List<Conn>(), _queue = new List<Conn>();
	readonly Dictionary<Guid, Lobby> _lobbies = new Dictionary<Guid, Lobby>();
	readonly News[] _news;
	readonly Notice[] _notices;
	readonly int _port;
	TcpListener _listener;
	UdpClient _relay;
	volatile bool _stopped;

	public int Port { get; private set; }
	public int RelayPort { get; private set; }

	public CloudServer(int port = 10100, string newsFile = null, string noticesFile = null)
	{
		_port = port;
		var json = new JsonSerializerOptions { IncludeFields = true };
		_news = newsFile == null ? new News[0] : JsonSerializer.Deserialize<News[]>(File.ReadAllText(newsFile), json);
		_notices = noticesFile == null ? new Notice[0] : JsonSerializer.Deserialize<Notice[]>(File.ReadAllText(noticesFile), json);
	}

	public CloudServer Start()
	{
		_listener = new TcpListener(IPAddress.Loopback, _port);
		_listener.Start();
		Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
		_relay = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		RelayPort = ((IPEndPoint)_relay.Client.LocalEndPoint).Port;
		Run(Accept);
		Run(Relay);
		return this;
	}

	public void Stop()
	{
		_stopped = true;
		_listener.Stop();
		_relay.Close();
		lock (_lock) foreach (var c in _conns.ToArray()) c.Tcp.Close();
	}

	static void Run(ThreadStart f) { new Thread(f) { IsBackground = true }.Start(); }

	void Accept()
	{
		try
		{
			for (;;)
			{
				var tcp = _listener.AcceptTcpClient();
				var c = new Conn { Tcp = tcp, Stream = tcp.GetStream() };
				lock (_lock) _conns.Add(c);
				Run(() => Serve(c));
			}
		}
		catch (Exception) when (_stopped) { }
	}

	void Serve(Conn c)
	{
		try
		{
			Message m;
			while ((m = (Message)_model.DeserializeWithLengthPrefix(c.Stream, null, typeof(Message), PrefixStyle.Base128, 1)) != null)
				lock (_lock) Handle(c, m);
		}
		catch (Exception e) when (!(e is IOException || e is ObjectDisposedException)) { Console.WriteLine("connection dropped: " + e.Message); }
		catch (Exception) { }
		finally
		{
			lock (_lock) { _conns.Remove(c); Leave(c); }
			c.Tcp.Close();
		}
	}

	void Send(Conn c, Message m)
	{
		if (c.Account != null) m.Rank = c.Account.Rank;
		try { _model.SerializeWithLengthPrefix(c.Stream, m, typeof(Message), PrefixStyle.Base128, 1); }
		catch (Exception) { c.Tcp.Close(); }
	}

	void Handle(Conn c, Message m)
	{
		if (m is Authenticate a) { Authenticate(c, a); return; }
		if (c.Account == null) { Send(c, new Dialog { Message = "not authenticated", Mode = DialogModes.Error, ResponseKey = m.ResponseKey }); return; }
		if (m is StatisticsListing)
			Send(c, new StatisticsListing { UsersOnline = _conns.Count(x => x.Account != null), UsersInQueue = _queue.Count, ResponseKey = m.ResponseKey });
		else if (m is NewsListing)
			Send(c, new NewsListing { News = _news, ResponseKey = m.ResponseKey });
		else if (m is NoticeListing)
			Send(c, new NoticeListing { Notices = _notices, ResponseKey = m.ResponseKey });
		else if (m is FeedbackSubmit f && f.Feedback != null)
			Console.WriteLine("feedback from {0} [{1}] {2}: {3}", c.Account.Name, f.Feedback.Category, f.Feedback.Header, f.Feedback.Message);
		else if (m is Logout) { Leave(c); c.Account = null; }
		else if (m is MatchmakingSoloStart s) Queue(c, s);
		else if (m is MatchmakingCancel)
		{
			Leave(c);
			Send(c, new MatchmakingStatus { Status = AccountMatchmakingStatus.NotInMatchmakingPool, Group = c.Group, ResponseKey = m.ResponseKey });
		}
		else if (m is LobbyReadyCheck r) ReadyCheck(c, r);
		else if (m is LobbyPickCharacter p) Pick(c, p);
		else if (m is LobbyChatMessage chat && c.Lobby != null)
			foreach (var to in c.Lobby.Members) Send(to, new LobbyChatMessage { LobbyId = c.Lobby.Id, Username = c.Account.Name, Message = chat.Message, Rank = c.Account.Rank });
	}

	void Authenticate(Conn c, Authenticate a)
	{
		Account acc = null;
		if (!string.IsNullOrEmpty(a.Username) && !string.IsNullOrEmpty(a.Password))
		{
			if (!_accounts.TryGetValue(a.Username, out acc))
				_accounts[a.Username] = acc = new Account { Name = a.Username, Password = a.Password, Id = new Guid(MD5.HashData(Encoding.UTF8.GetBytes(a.Username))) };
			if (acc.Password != a.Password) acc = null;
		}
		if (c.Account != acc) Leave(c);
		c.Account = acc;
		Console.WriteLine("login {0}: {1}", a.Username, acc != null ? "ok" : "refused");
		Send(c, new Authenticate { Username = a.Username, Success = acc != null, AccountId = acc != null ? acc.Id : Guid.Empty, ResponseKey = a.ResponseKey });
	}

	void Queue(Conn c, MatchmakingSoloStart s)
	{
		Leave(c);
		c.Group = Guid.NewGuid();
		c.Size = s.Size;
		c.Region = s.Region;
		c.Version = s.Version;
		Send(c, new MatchmakingStatus { Status = AccountMatchmakingStatus.QueueSoloAuto, Group = c.Group, ResponseKey = s.ResponseKey });
		var other = _queue.FirstOrDefault(q => q.Size == s.Size && q.Region == s.Region && q.Version == s.Version && q.Account.Id != c.Account.Id);
		if (other == null) { _queue.Add(c); return; }
		_queue.Remove(other);
		var l = new Lobby { Members = new[] { other, c }, Ids = new[] { other.Account.Id, c.Account.Id } };
		_lobbies[l.Id] = l;
		Console.WriteLine("lobby {0}: {1} vs {2}", l.Id, other.Account.Name, c.Account.Name);
		foreach (var to in l.Members) { to.Lobby = l; Send(to, new LobbyReadyCheck { LobbyId = l.Id, Timer = 10 }); }
	}

	// the client answers the ready check before it listens for LobbyOpen, so the lobby opens once both are ready
	void ReadyCheck(Conn c, LobbyReadyCheck r)
	{
		var l = c.Lobby;
		if (l == null || l.Id != r.LobbyId || l.Players != null) return;
		if (!r.Ready) { Leave(c); return; }
		l.Ready[Array.IndexOf(l.Members, c)] = true;
		if (!l.Ready.All(x => x)) return;
		l.Players = l.Members.Select((to, i) => new LobbyPlayer { Number = i, Team = i, Name = to.Account.Name, Rank = to.Account.Rank }).ToArray();
		foreach (var to in l.Members) Send(to, new LobbyOpen { LobbyId = l.Id });
		PlayerUpdate(l);
		foreach (var to in l.Members) Send(to, new LobbyCharacterSelect { LobbyId = l.Id, Timer = 30 });
	}

	void Pick(Conn c, LobbyPickCharacter p)
	{
		var l = c.Lobby;
		if (l == null || l.Id != p.LobbyId || l.Players == null || l.Running) return;
		var player = l.Players[Array.IndexOf(l.Members, c)];
		player.Character = p.Character;
		player.Locked = p.Locked;
		PlayerUpdate(l);
		if (!l.Players.All(x => x.Locked)) return;
		l.Running = true;
		Console.WriteLine("lobby {0}: game running, relay 127.0.0.1:{1}", l.Id, RelayPort);
		foreach (var to in l.Members)
		{
			Send(to, new LobbyGameStarting { LobbyId = l.Id });
			Send(to, new LobbyGameRunning { LobbyId = l.Id, PublicEndPoint = "127.0.0.1:" + RelayPort });
		}
	}

	void PlayerUpdate(Lobby l)
	{
		for (int i = 0; i < l.Members.Length; i++)
			Send(l.Members[i], new LobbyPlayerUpdate { LobbyId = l.Id, Players = l.Players, LocalPlayerNumber = i, PlayersPerTeam = 1 });
	}

	// leaves the queue; a lobby not yet running is closed and its members told they are out of matchmaking
	void Leave(Conn c)
	{
		_queue.Remove(c);
		var l = c.Lobby;
		if (l == null) return;
		c.Lobby = null;
		if (l.Running) return;
		_lobbies.Remove(l.Id);
		foreach (var to in l.Members)
		{
			to.Lobby = null;
			Send(to, new MatchmakingStatus { Status = AccountMatchmakingStatus.NotInMatchmakingPool, Group = to.Group });
		}
	}

	// each datagram starts with the sender's account id and the lobby id (16 bytes each) and goes on unchanged to the
	// other member of that lobby, at the address its own last datagram came from
	void Relay()
	{
		var from = new IPEndPoint(IPAddress.Any, 0);
		while (!_stopped)
		{
			byte[] data;
			try { data = _relay.Receive(ref from); }
			catch (Exception) { continue; }
			if (data.Length < 32) continue;
			IPEndPoint to;
			lock (_lock)
			{
				Lobby l;
				int i;
				if (!_lobbies.TryGetValue(new Guid(data.AsSpan(16, 16)), out l) || !l.Running || (i = Array.IndexOf(l.Ids, new Guid(data.AsSpan(0, 16)))) < 0) continue;
				l.Addresses[i] = from;
				to = l.Addresses[1 - i];
			}
			if (to != null) try { _relay.Send(data, data.Length, to); } catch (Exception) { }
		}
	}

	static void Main(string[] args)
	{
		int port = 10100;
		string news = null, notices = null;
		for (int i = 0; i < args.Length; i += 2)
		{
			if (i + 1 >= args.Length) throw new ArgumentException("missing value after " + args[i]);
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			else if (args[i] == "--news") news = args[i + 1];
			else if (args[i] == "--notices") notices = args[i + 1];
			else throw new ArgumentException("unknown option " + args[i] + " (use --port N, --news FILE, --notices FILE)");
		}
		var server = new CloudServer(port, news, notices).Start();
		Console.WriteLine("cloud server stand-in on 127.0.0.1:{0} (tcp), game relay 127.0.0.1:{1} (udp)", server.Port, server.RelayPort);
		Thread.Sleep(Timeout.Infinite);
	}
}
