// Stand-in for the game's fight engine: a match between two fighters, offline against the AI or networked in lockstep:
// each side sends its inputs over UDP (through the relay at the remote address, every datagram headed by the local and
// remote peer ids) and a frame is confirmed when both inputs of it are in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using tkd;
using tkd_ai_player;

namespace tkd_game
{
	public class GameConfig
	{
		public enum Mode { OfflineAi, Network }

		public Repository repository;
		public Mode mode;
		public string aiConfigFile;
	}

	public class Game : IDisposable
	{
		const float FRAME = 1f / 60f;
		const int MAX_AHEAD = 8, MAX_SEND = 600;
		const string AVATAR = "AvatarMale01";

		readonly tkd_game.GameConfig config;
		readonly AiPlayer ai;
		readonly EndPoint remote;
		readonly byte[] header = new byte[32];
		readonly List<Input2> localInputs = new List<Input2>(), remoteInputs = new List<Input2>();
		readonly Stopwatch clock = Stopwatch.StartNew();
		Socket socket;
		World confirmed, predicted;
		double acc;
		int frames, remoteAck, bytesThisSecond, bytesLastSecond;
		long echo, secondStart;

		/// <summary>Called after every confirmed frame with the confirmed world; its Events are that frame's.</summary>
		public Action<World> StateConfirmedCallback;

		public tkd.GameConfig GameConfig { get; private set; }
		public World ConfirmedState { get { return confirmed; } }
		public World PredictedState { get { return predicted ?? confirmed; } }
		public tkd_game.GameConfig.Mode mode { get { return config.mode; } }
		public bool IsNetworkedGame { get { return socket != null; } }
		public bool IsHost { get { return LocalPlayerIndex == 0; } }
		public bool IsStalling { get; private set; }
		/// <summary>Round trip to the peer in milliseconds; AliasedPing rounds it up to whole frames.</summary>
		public float Ping { get; private set; }
		public float AliasedPing { get { return (float) Math.Ceiling(Ping / (FRAME * 1000f)) * FRAME * 1000f; } }
		public int LocalPlayerIndex { get; private set; }
		public int LocalPredictedFrames { get { return localInputs.Count - frames; } }
		public int RemotePredictedFrames { get { return remoteInputs.Count - frames; } }
		public int BytesPerSecondSent { get { return bytesLastSecond; } }

		public Game(tkd_game.GameConfig cfg, Guid localPeer, Guid remotePeer, IPEndPoint localAddress, IPEndPoint remoteAddress, int localPlayer)
		{
			config = cfg;
			LocalPlayerIndex = localPlayer;
			var avatars = new Avatar[2];
			for (int p = 0; p < 2; p++)
				avatars[p] = cfg.repository.LoadAvatarNew(AVATAR, cfg.mode == tkd_game.GameConfig.Mode.OfflineAi && p == 1);
			GameConfig = new tkd.GameConfig { arenaConfig = new ArenaConfig { avatars = avatars } };
			confirmed = new World(avatars);
			if (cfg.mode == tkd_game.GameConfig.Mode.OfflineAi) ai = new AiPlayer(BrainConfigSerializer.Deserialize(cfg.aiConfigFile));
			if (cfg.mode != tkd_game.GameConfig.Mode.Network || remoteAddress == null) return;

			socket = new Socket(localAddress.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
			socket.Bind(localAddress);
			socket.Blocking = false;
			remote = remoteAddress;
			localPeer.ToByteArray().CopyTo(header, 0);
			remotePeer.ToByteArray().CopyTo(header, 16);
			fenvibex.Log.info?.Invoke("tkd: network game as player " + localPlayer + " through " + remoteAddress);
			Send(false);
		}

		/// <summary>Advances by dt in fixed frames; a networked game waits (stalls) for the peer's input of a frame.</summary>
		public void Update(float dt, Input2 input)
		{
			acc = Math.Min(acc + dt, MAX_AHEAD * FRAME);
			if (socket == null)
			{
				for (; acc >= FRAME * 0.999; acc -= FRAME) Confirm(input, ai != null ? ai.Think(confirmed, 1) : new Input2());
				return;
			}

			Receive();
			for (; acc >= FRAME * 0.999 && localInputs.Count - frames < MAX_AHEAD; acc -= FRAME) localInputs.Add(input);
			Send(false);
			Advance();
			if (IsStalling && socket.Poll(1000, SelectMode.SelectRead))
			{
				Receive();
				Advance();
			}

			predicted = null;
			if (frames >= localInputs.Count || confirmed.Phase == SimulationPhase.Disconnected) return;
			// Shown ahead of the confirmed frame: the peer is guessed to hold its last input.
			predicted = confirmed.Clone();
			Input2 guess = remoteInputs.Count > 0 ? remoteInputs[remoteInputs.Count - 1] : new Input2();
			for (int f = frames; f < localInputs.Count; f++)
				ArenaSim.Step(predicted, LocalPlayerIndex == 0 ? localInputs[f] : guess, LocalPlayerIndex == 0 ? guess : localInputs[f]);
		}

		void Advance()
		{
			for (; frames < localInputs.Count && frames < remoteInputs.Count && confirmed.Phase != SimulationPhase.Disconnected; frames++)
			{
				Input2 mine = localInputs[frames], theirs = remoteInputs[frames];
				Confirm(LocalPlayerIndex == 0 ? mine : theirs, LocalPlayerIndex == 0 ? theirs : mine);
			}
			IsStalling = localInputs.Count - frames >= MAX_AHEAD && confirmed.Phase != SimulationPhase.Disconnected;
		}

		void Confirm(Input2 in0, Input2 in1)
		{
			ArenaSim.Step(confirmed, in0, in1);
			if (StateConfirmedCallback != null) StateConfirmedCallback(confirmed);
		}

		/// <summary>Sends every input the peer has not acknowledged yet; bye tells the peer this side has left.</summary>
		void Send(bool bye)
		{
			long now = clock.ElapsedMilliseconds + 1;
			int count = Math.Min(localInputs.Count - remoteAck, MAX_SEND);
			var ms = new MemoryStream();
			var bw = new BinaryWriter(ms);
			bw.Write(header);
			bw.Write(bye);
			bw.Write(remoteInputs.Count);
			bw.Write(now);
			bw.Write(echo);
			bw.Write(remoteAck);
			bw.Write(count);
			for (int f = remoteAck; f < remoteAck + count; f++)
			{
				Input2 i = localInputs[f];
				bw.Write((byte) ((i.ButtonForward ? 1 : 0) | (i.ButtonBackward ? 2 : 0) | (i.ButtonBlock ? 4 : 0)
					| (i.ButtonLow ? 8 : 0) | (i.ButtonHigh ? 16 : 0) | (i.ButtonPower ? 32 : 0)));
				bw.Write((byte) i.Action);
			}

			if (now - secondStart >= 1000)
			{
				bytesLastSecond = bytesThisSecond;
				bytesThisSecond = 0;
				secondStart = now;
			}
			try { bytesThisSecond += socket.SendTo(ms.GetBuffer(), (int) ms.Length, SocketFlags.None, remote); }
			catch (SocketException e) { fenvibex.Log.warning?.Invoke("tkd: send failed: " + e.Message); }
		}

		void Receive()
		{
			var buf = new byte[2048];
			EndPoint from = new IPEndPoint(remote.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
			while (socket.Available > 0)
			{
				int n;
				try { n = socket.ReceiveFrom(buf, ref from); }
				catch (SocketException e) { fenvibex.Log.exception?.Invoke(e); break; }
				if (n < 61 || !buf.AsSpan(16, 16).SequenceEqual(header.AsSpan(16, 16))) continue;

				var br = new BinaryReader(new MemoryStream(buf, 32, n - 32));
				if (br.ReadBoolean() && confirmed.Phase != SimulationPhase.MatchOver)
				{
					tkd.Log.Write("tkd: the remote player left the game");
					confirmed.Phase = SimulationPhase.Disconnected;
					confirmed.Events.Clear();
					if (StateConfirmedCallback != null) StateConfirmedCallback(confirmed);
				}
				remoteAck = Math.Max(remoteAck, br.ReadInt32());
				echo = br.ReadInt64();
				long back = br.ReadInt64();
				if (back > 0) Ping = clock.ElapsedMilliseconds + 1 - back;
				int first = br.ReadInt32(), count = br.ReadInt32();
				for (int f = first; f < first + count; f++)
				{
					int b = br.ReadByte(), a = br.ReadByte();
					if (f != remoteInputs.Count) continue;
					remoteInputs.Add(new Input2 { ButtonForward = (b & 1) != 0, ButtonBackward = (b & 2) != 0, ButtonBlock = (b & 4) != 0,
						ButtonLow = (b & 8) != 0, ButtonHigh = (b & 16) != 0, ButtonPower = (b & 32) != 0, Action = a });
				}
			}
		}

		public void Dispose()
		{
			if (socket == null) return;
			Send(true);
			socket.Close();
			socket = null;
		}
	}
}
