/*
 * Lobby and chat messages: each LobbyMessage subclass carries the LobbyId of the lobby it
 * concerns, LobbyPlayerUpdate lists the lobby's players as LobbyPlayer entries, and each
 * ChatMessage carries its Channel and MemberCount.
 */
using System;

namespace FENVIBEXCloudService
{
	/// <summary>
	/// Good is the zero value and thus the default for an unset NetworkQoS.
	/// </summary>
	public enum NetworkQoS
	{
		Good,
		Poor,
		Bad
	}

	public abstract class LobbyMessage : Message
	{
		public Guid LobbyId;
	}

	public class LobbyError : LobbyMessage
	{
		public string Message;
	}

	public class LobbyChatMessage : LobbyMessage
	{
		public string Username;
		public string Message;
		/// <summary>
		/// new hides Message.Rank: this is a separate field, and code holding the object as a
		/// Message reads the inherited one instead.
		/// </summary>
		public new int Rank;
	}

	public class LobbyPickCharacter : LobbyMessage
	{
		public int Character;
		public bool Locked;
	}

	public class LobbyPlayerUpdate : LobbyMessage
	{
		public LobbyPlayer[] Players;
		public int LocalPlayerNumber;
		public int PlayersPerTeam;
	}

	public class LobbyOpen : LobbyMessage
	{
	}

	public class LobbyCharacterSelect : LobbyMessage
	{
		public int Timer;
	}

	public class LobbyGameStarting : LobbyMessage
	{
		public int Timer;
	}

	public class LobbyGameRunning : LobbyMessage
	{
		public string PublicEndPoint;
	}

	public class LobbyReadyCheck : LobbyMessage
	{
		public bool Ready;
		public int Timer;
	}

	public class LobbyGameDone : LobbyMessage
	{
		public int Team0Score;
		public int Team1Score;
	}

	public class LobbyPlayer
	{
		public int Number;
		public int Team;
		public int Character;
		public int Rank;
		public bool Locked;
		public string Name;
		public NetworkQoS NetworkQoS;
	}

	public class LobbyGameResult
	{
	}

	public abstract class ChatMessage : Message
	{
		public string Channel;
		public int MemberCount;
	}

	public class ChatMessageUser : ChatMessage
	{
		public string Username;
		public string Message;
		/// <summary>
		/// Hides Message.Rank the same way as in LobbyChatMessage.
		/// </summary>
		public new int Rank;
	}

	public class ChatMessageJoin : ChatMessage
	{
	}

	public class ChatMessageLeave : ChatMessage
	{
	}
}
