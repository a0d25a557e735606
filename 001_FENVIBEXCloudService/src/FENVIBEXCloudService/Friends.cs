/*
 * Friend-list messages: the names and the statuses each carry a Version, and FriendListRequest
 * carries one version for each; whispers and invites name the other player.
 */
namespace FENVIBEXCloudService
{
	/// <summary>
	/// Unknown is the zero value, so an unset status reads as Unknown.
	/// </summary>
	public enum FriendStatus
	{
		Unknown,
		Unaccepted,
		Accepted,
		Busy,
		Disconnected
	}

	public class FriendList : Message
	{
		public long Version;
		public string[] Friends;
	}

	public class FriendListStatus : Message
	{
		public long Version;
		public FriendStatus[] FriendsStatus;
	}

	public class FriendListRequest : Message
	{
		public long ListVersion;
		public long StatusVersion;
	}

	public class FriendWhisper : Message
	{
		public string Username;
		public string Message;
	}

	public class FriendInvite : Message
	{
		public string Username;
		public bool Accept;
	}

	public class FriendListInvites : Message
	{
		public Invite[] Invites;

		public class Invite
		{
			public string Username;
			public bool Accepted;
		}
	}
}
