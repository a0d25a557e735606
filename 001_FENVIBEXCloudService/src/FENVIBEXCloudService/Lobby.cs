using System;

namespace FENVIBEXCloudService
{
	public enum NetworkQoS { Good, Poor, Bad }

	public abstract class LobbyMessage : Message { public Guid LobbyId; }
	public class LobbyError : LobbyMessage { public string Message; }
	public class LobbyChatMessage : LobbyMessage { public string Username, Message; public new int Rank; }
	public class LobbyPickCharacter : LobbyMessage { public int Character; public bool Locked; }
	public class LobbyPlayerUpdate : LobbyMessage { public LobbyPlayer[] Players; public int LocalPlayerNumber, PlayersPerTeam; }
	public class LobbyOpen : LobbyMessage { }
	public class LobbyCharacterSelect : LobbyMessage { public int Timer; }
	public class LobbyGameStarting : LobbyMessage { public int Timer; }
	public class LobbyGameRunning : LobbyMessage { public string PublicEndPoint; }
	public class LobbyReadyCheck : LobbyMessage { public bool Ready; public int Timer; }
	public class LobbyGameDone : LobbyMessage { public int Team0Score, Team1Score; }

	public class LobbyPlayer { public int Number, Team, Character, Rank; public bool Locked; public string Name; public NetworkQoS NetworkQoS; }
	public class LobbyGameResult { }

	public abstract class ChatMessage : Message { public string Channel; public int MemberCount; }
	public class ChatMessageUser : ChatMessage { public string Username, Message; public new int Rank; }
	public class ChatMessageJoin : ChatMessage { }
	public class ChatMessageLeave : ChatMessage { }
}
