/*
 * Matchmaking messages: solo start, group create, join, invite, start and leave, cancel, status
 * and reconnect notices; groups are named by Guid.
 */
using System;

namespace FENVIBEXCloudService
{
	/// <summary>
	/// NotInMatchmakingPool is the zero value, so an unset status reads as out of the pool.
	/// </summary>
	public enum AccountMatchmakingStatus
	{
		NotInMatchmakingPool,
		Queue,
		QueueSoloAuto,
		QueueGroupAuto,
		Reconnect
	}

	public class MatchmakingSoloStart : Message
	{
		public int Size;
		public int MatchmakingRating;
		public bool Ranked;
		public string Username;
		public string Region;
		public string Version;
	}

	public class MatchmakingCancel : Message
	{
		public Guid Group;
	}

	public class MatchmakingStatus : Message
	{
		public AccountMatchmakingStatus Status;
		public Guid Group;
	}

	public class MatchmakingReconnectBegin : Message
	{
		public int Timer;
	}

	/// <summary>
	/// Carries whether reconnecting is allowed, together with a game server end point and a
	/// LobbyId.
	/// </summary>
	public class MatchmakingReconnectEnd : Message
	{
		public bool Allowed;
		public string GameServerEndPoint;
		public Guid LobbyId;
	}

	public class MatchmakingGroupCreate : Message
	{
		public string Username;
		public bool Custom;
	}

	public class MatchmakingGroupJoin : Message
	{
		public Guid Group;
		public string Username;
	}

	public class MatchmakingGroupLeave : Message
	{
	}

	/// <summary>
	/// Size and Ranked as in MatchmakingSoloStart.
	/// </summary>
	public class MatchmakingGroupStart : Message
	{
		public bool Ranked;
		public int Size;
	}

	public class MatchmakingGroupInvite : Message
	{
		public Guid Group;
		public string Username;
	}

	public class MatchmakingGroupUpdate : Message
	{
		public string[] Members;
	}
}
