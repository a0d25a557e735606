using FENVIBEXCloudService;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ZalmeVex : TypeModel
{
	private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>
	{
		{ typeof(Authenticate), 0 }, { typeof(Dialog), 1 }, { typeof(KeepAlive), 2 }, { typeof(NewsListing), 3 },
		{ typeof(NoticeListing), 4 }, { typeof(FeedbackSubmit), 5 }, { typeof(StatisticsListing), 6 },
		{ typeof(FrameDump), 7 }, { typeof(Logout), 8 }, { typeof(FriendList), 9 }, { typeof(FriendListStatus), 10 },
		{ typeof(FriendListInvites), 11 }, { typeof(FriendListRequest), 12 }, { typeof(FriendWhisper), 13 },
		{ typeof(FriendInvite), 14 }, { typeof(MatchmakingSoloStart), 15 }, { typeof(MatchmakingCancel), 16 },
		{ typeof(MatchmakingStatus), 17 }, { typeof(MatchmakingReconnectBegin), 18 },
		{ typeof(MatchmakingReconnectEnd), 19 }, { typeof(MatchmakingGroupCreate), 20 },
		{ typeof(MatchmakingGroupJoin), 21 }, { typeof(MatchmakingGroupLeave), 22 }, { typeof(MatchmakingGroupStart), 23 },
		{ typeof(MatchmakingGroupInvite), 24 }, { typeof(MatchmakingGroupUpdate), 25 }, { typeof(LobbyMessage), 26 },
		{ typeof(LobbyError), 27 }, { typeof(LobbyChatMessage), 28 }, { typeof(LobbyPickCharacter), 29 },
		{ typeof(LobbyPlayerUpdate), 30 }, { typeof(LobbyOpen), 31 }, { typeof(LobbyCharacterSelect), 32 },
		{ typeof(LobbyGameStarting), 33 }, { typeof(LobbyGameRunning), 34 }, { typeof(LobbyReadyCheck), 35 },
		{ typeof(LobbyGameDone), 36 }, { typeof(ChatMessage), 37 }, { typeof(ChatMessageUser), 38 },
		{ typeof(ChatMessageJoin), 39 }, { typeof(ChatMessageLeave), 40 }, { typeof(Message), 41 },
		{ typeof(CharacterStats), 42 }, { typeof(DialogModes), 43 }, { typeof(Feedback), 44 },
		{ typeof(FriendListInvites.Invite), 45 }, { typeof(FriendStatus), 46 }, { typeof(GameStats), 47 },
		{ typeof(LobbyGameResult), 48 }, { typeof(LobbyPlayer), 49 }, { typeof(MatchResult), 50 }, { typeof(News), 51 },
		{ typeof(Notice), 52 }, { typeof(PlayerStats), 53 }, { typeof(AccountMatchmakingStatus), 54 },
		{ typeof(NetworkQoS), 55 }
	};

	/// <summary>
	/// Writes only Authenticate's own four fields. A derived type is rejected rather than sent with
	/// its extra members silently dropped.
	/// </summary>
	private static void Write(Authenticate a, ProtoWriter b)
	{
		if (a.GetType() != typeof(Authenticate))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Authenticate), a.GetType());
		}
		// Each field is written only when it differs from its default (null, false, Guid.Empty).
		// The reader then leaves that member at its default, so an absent field and a default
		// value read back the same. An empty string is not null and is still sent.
		string username = a.Username;
		if (username != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(username, b);
		}
		string password = a.Password;
		if (password != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(password, b);
		}
		bool success = a.Success;
		if (success)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteBoolean(success, b);
		}
		Guid accountId = a.AccountId;
		if (accountId != Guid.Empty)
		{
			// The Guid goes out as a length-delimited sub-message built by BclHelpers, so it needs
			// the String wire type rather than a fixed-width one.
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			BclHelpers.WriteGuid(accountId, b);
		}
	}

	/// <summary>
	/// If a is non-null, fields are merged into that instance and only the fields present overwrite
	/// it. If a is null, a new object is made on the first field.
	/// </summary>
	private static Authenticate Read(Authenticate a, ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (field)
			{
			case 1:
				// The object is created lazily and registered with NoteObject before any of its
				// fields are read. This keeps protobuf-net's reference tracking in step with the
				// stream.
				if (a == null)
				{
					Authenticate authenticate5 = new Authenticate();
					ProtoReader.NoteObject(authenticate5, b);
					a = authenticate5;
				}
				text = b.ReadString();
				// A null result leaves any existing Username in place instead of clearing it.
				if (text != null)
				{
					a.Username = text;
				}
				break;
			case 2:
				if (a == null)
				{
					Authenticate authenticate4 = new Authenticate();
					ProtoReader.NoteObject(authenticate4, b);
					a = authenticate4;
				}
				text = b.ReadString();
				if (text != null)
				{
					a.Password = text;
				}
				break;
			case 3:
				if (a == null)
				{
					Authenticate authenticate3 = new Authenticate();
					ProtoReader.NoteObject(authenticate3, b);
					a = authenticate3;
				}
				a.Success = b.ReadBoolean();
				break;
			case 4:
				if (a == null)
				{
					Authenticate authenticate2 = new Authenticate();
					ProtoReader.NoteObject(authenticate2, b);
					a = authenticate2;
				}
				Guid account_id = BclHelpers.ReadGuid(b);
				a.AccountId = account_id;
				break;
			default:
				if (a == null)
				{
					Authenticate authenticate = new Authenticate();
					ProtoReader.NoteObject(authenticate, b);
					a = authenticate;
				}
				// Unknown field numbers are skipped, so a sender with more fields than this reader
				// does not cause a failure.
				b.SkipField();
				break;
			}
		}
		// An empty payload still yields a fresh, registered Authenticate and never returns null.
		if (a == null)
		{
			Authenticate authenticate6 = new Authenticate();
			ProtoReader.NoteObject(authenticate6, b);
			a = authenticate6;
		}
		return a;
	}

	/// <summary>
	/// Each subtype is sent as a length-prefixed sub-item under its own field number, from 100
	/// through 8000. These numbers are the wire contract and must match the reader, so they cannot
	/// be reused or renumbered. The first matching `as` test wins. If one listed type derives from
	/// another, the more derived type must be tested first, or it will be encoded as its base.
	/// </summary>
	private static void Write(Message a, ProtoWriter b)
	{
		object obj;
		if ((obj = a as Dialog) != null)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.String, b);
			SubItemToken value = ProtoWriter.StartSubItem(null, b);
			Write((Dialog)obj, b);
			ProtoWriter.EndSubItem(value, b);
		}
		else if ((obj = a as KeepAlive) != null)
		{
			ProtoWriter.WriteFieldHeader(200, WireType.String, b);
			SubItemToken value2 = ProtoWriter.StartSubItem(null, b);
			Write((KeepAlive)obj, b);
			ProtoWriter.EndSubItem(value2, b);
		}
		else if ((obj = a as Authenticate) != null)
		{
			ProtoWriter.WriteFieldHeader(300, WireType.String, b);
			SubItemToken value3 = ProtoWriter.StartSubItem(null, b);
			Write((Authenticate)obj, b);
			ProtoWriter.EndSubItem(value3, b);
		}
		else if ((obj = a as NewsListing) != null)
		{
			ProtoWriter.WriteFieldHeader(400, WireType.String, b);
			SubItemToken value4 = ProtoWriter.StartSubItem(null, b);
			Write((NewsListing)obj, b);
			ProtoWriter.EndSubItem(value4, b);
		}
		else if ((obj = a as NoticeListing) != null)
		{
			ProtoWriter.WriteFieldHeader(500, WireType.String, b);
			SubItemToken value5 = ProtoWriter.StartSubItem(null, b);
			Write((NoticeListing)obj, b);
			ProtoWriter.EndSubItem(value5, b);
		}
		else if ((obj = a as FeedbackSubmit) != null)
		{
			ProtoWriter.WriteFieldHeader(600, WireType.String, b);
			SubItemToken value6 = ProtoWriter.StartSubItem(null, b);
			Write((FeedbackSubmit)obj, b);
			ProtoWriter.EndSubItem(value6, b);
		}
		else if ((obj = a as StatisticsListing) != null)
		{
			ProtoWriter.WriteFieldHeader(700, WireType.String, b);
			SubItemToken value7 = ProtoWriter.StartSubItem(null, b);
			Write((StatisticsListing)obj, b);
			ProtoWriter.EndSubItem(value7, b);
		}
		else if ((obj = a as FrameDump) != null)
		{
			ProtoWriter.WriteFieldHeader(800, WireType.String, b);
			SubItemToken value8 = ProtoWriter.StartSubItem(null, b);
			Write((FrameDump)obj, b);
			ProtoWriter.EndSubItem(value8, b);
		}
		else if ((obj = a as Logout) != null)
		{
			ProtoWriter.WriteFieldHeader(900, WireType.String, b);
			SubItemToken value9 = ProtoWriter.StartSubItem(null, b);
			Write((Logout)obj, b);
			ProtoWriter.EndSubItem(value9, b);
		}
		else if ((obj = a as FriendList) != null)
		{
			ProtoWriter.WriteFieldHeader(2100, WireType.String, b);
			SubItemToken value10 = ProtoWriter.StartSubItem(null, b);
			Write((FriendList)obj, b);
			ProtoWriter.EndSubItem(value10, b);
		}
		else if ((obj = a as FriendListStatus) != null)
		{
			ProtoWriter.WriteFieldHeader(2200, WireType.String, b);
			SubItemToken value11 = ProtoWriter.StartSubItem(null, b);
			Write((FriendListStatus)obj, b);
			ProtoWriter.EndSubItem(value11, b);
		}
		else if ((obj = a as FriendListInvites) != null)
		{
			ProtoWriter.WriteFieldHeader(2300, WireType.String, b);
			SubItemToken value12 = ProtoWriter.StartSubItem(null, b);
			Write((FriendListInvites)obj, b);
			ProtoWriter.EndSubItem(value12, b);
		}
		else if ((obj = a as FriendListRequest) != null)
		{
			ProtoWriter.WriteFieldHeader(2400, WireType.String, b);
			SubItemToken value13 = ProtoWriter.StartSubItem(null, b);
			Write((FriendListRequest)obj, b);
			ProtoWriter.EndSubItem(value13, b);
		}
		else if ((obj = a as FriendWhisper) != null)
		{
			ProtoWriter.WriteFieldHeader(2500, WireType.String, b);
			SubItemToken value14 = ProtoWriter.StartSubItem(null, b);
			Write((FriendWhisper)obj, b);
			ProtoWriter.EndSubItem(value14, b);
		}
		else if ((obj = a as FriendInvite) != null)
		{
			ProtoWriter.WriteFieldHeader(2600, WireType.String, b);
			SubItemToken value15 = ProtoWriter.StartSubItem(null, b);
			Write((FriendInvite)obj, b);
			ProtoWriter.EndSubItem(value15, b);
		}
		else if ((obj = a as MatchmakingSoloStart) != null)
		{
			ProtoWriter.WriteFieldHeader(3400, WireType.String, b);
			SubItemToken value16 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingSoloStart)obj, b);
			ProtoWriter.EndSubItem(value16, b);
		}
		else if ((obj = a as MatchmakingCancel) != null)
		{
			ProtoWriter.WriteFieldHeader(3500, WireType.String, b);
			SubItemToken value17 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingCancel)obj, b);
			ProtoWriter.EndSubItem(value17, b);
		}
		else if ((obj = a as MatchmakingStatus) != null)
		{
			ProtoWriter.WriteFieldHeader(3600, WireType.String, b);
			SubItemToken value18 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingStatus)obj, b);
			ProtoWriter.EndSubItem(value18, b);
		}
		else if ((obj = a as MatchmakingReconnectBegin) != null)
		{
			ProtoWriter.WriteFieldHeader(3700, WireType.String, b);
			SubItemToken value19 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingReconnectBegin)obj, b);
			ProtoWriter.EndSubItem(value19, b);
		}
		else if ((obj = a as MatchmakingReconnectEnd) != null)
		{
			ProtoWriter.WriteFieldHeader(3800, WireType.String, b);
			SubItemToken value20 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingReconnectEnd)obj, b);
			ProtoWriter.EndSubItem(value20, b);
		}
		else if ((obj = a as MatchmakingGroupCreate) != null)
		{
			ProtoWriter.WriteFieldHeader(3900, WireType.String, b);
			SubItemToken value21 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingGroupCreate)obj, b);
			ProtoWriter.EndSubItem(value21, b);
		}
		else if ((obj = a as MatchmakingGroupJoin) != null)
		{
			ProtoWriter.WriteFieldHeader(4000, WireType.String, b);
			SubItemToken value22 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingGroupJoin)obj, b);
			ProtoWriter.EndSubItem(value22, b);
		}
		else if ((obj = a as MatchmakingGroupLeave) != null)
		{
			ProtoWriter.WriteFieldHeader(4100, WireType.String, b);
			SubItemToken value23 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingGroupLeave)obj, b);
			ProtoWriter.EndSubItem(value23, b);
		}
		else if ((obj = a as MatchmakingGroupStart) != null)
		{
			ProtoWriter.WriteFieldHeader(4200, WireType.String, b);
			SubItemToken value24 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingGroupStart)obj, b);
			ProtoWriter.EndSubItem(value24, b);
		}
		else if ((obj = a as MatchmakingGroupInvite) != null)
		{
			ProtoWriter.WriteFieldHeader(4300, WireType.String, b);
			SubItemToken value25 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingGroupInvite)obj, b);
			ProtoWriter.EndSubItem(value25, b);
		}
		else if ((obj = a as MatchmakingGroupUpdate) != null)
		{
			ProtoWriter.WriteFieldHeader(4400, WireType.String, b);
			SubItemToken value26 = ProtoWriter.StartSubItem(null, b);
			Write((MatchmakingGroupUpdate)obj, b);
			ProtoWriter.EndSubItem(value26, b);
		}
		else if ((obj = a as LobbyMessage) != null)
		{
			ProtoWriter.WriteFieldHeader(5000, WireType.String, b);
			SubItemToken value27 = ProtoWriter.StartSubItem(null, b);
			Write((LobbyMessage)obj, b);
			ProtoWriter.EndSubItem(value27, b);
		}
		else if ((obj = a as ChatMessage) != null)
		{
			ProtoWriter.WriteFieldHeader(8000, WireType.String, b);
			SubItemToken value28 = ProtoWriter.StartSubItem(null, b);
			Write((ChatMessage)obj, b);
			ProtoWriter.EndSubItem(value28, b);
		}
		else if (a.GetType() != typeof(Message))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Message), a.GetType());
		}
		// The envelope fields follow the subtype sub-item in the stream. A ResponseKey or Rank of
		// 0 is omitted and reads back as 0.
		int responseKey = a.ResponseKey;
		if (responseKey != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(responseKey, b);
		}
		int rank = a.Rank;
		if (rank != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(rank, b);
		}
	}
}
