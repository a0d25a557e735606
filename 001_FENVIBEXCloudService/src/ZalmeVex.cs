/*
 * Hand-written protobuf-net serialization for the cloud service's message types, using the
 * low-level ProtoWriter and ProtoReader calls. Write(Message) finds the concrete subtype with a
 * chain of type tests. It writes that subtype's fields as a nested, length-prefixed sub-message
 * under a field number for that subtype, and then writes the base Message fields ResponseKey and
 * Rank at the outer level. The Authenticate overloads show the per-type pattern: fields that hold
 * a default value are left out on write, and read merges fields into an existing object or makes
 * one. knownTypes gives each listed message and data type an integer key.
 */
using FENVIBEXCloudService;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ZalmeVex : TypeModel
{
	/// <summary>
	/// Keys run 0 to 55 in the order the types are listed. The map also holds data types that are
	/// not messages, such as CharacterStats, and the nested type FriendListInvites.Invite. Lookup
	/// goes by exact Type, so a class derived from a listed type has no key of its own.
	/// </summary>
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
	/// Writes only fields that differ from their default, so an Authenticate with null strings,
	/// false, and Guid.Empty produces no bytes at all.
	/// </summary>
	private static void Write(Authenticate instance, ProtoWriter writer)
	{
		// Only the exact type is allowed here. A subclass would lose its own members if written
		// with only Authenticate's fields, so it is rejected instead.
		if (instance.GetType() != typeof(Authenticate))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Authenticate), instance.GetType());
		}
		string username = instance.Username;
		// Only null is skipped. An empty string is still written, as a header followed by a zero
		// length.
		if (username != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(username, writer);
		}
		string password = instance.Password;
		if (password != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(password, writer);
		}
		bool success = instance.Success;
		// False is never written, so a reader keeps whatever Success value its instance already
		// had, which is false on a freshly made object.
		if (success)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(success, writer);
		}
		Guid accountId = instance.AccountId;
		// WireType.String is used because BclHelpers.WriteGuid encodes the Guid as a small
		// length-delimited sub-message rather than as a raw scalar.
		if (accountId != Guid.Empty)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			BclHelpers.WriteGuid(accountId, writer);
		}
	}

	/// <summary>
	/// If instance is non-null, fields are merged into it and only the fields present overwrite
	/// its members. If instance is null, a new object is made on the first field.
	/// </summary>
	private static Authenticate Read(Authenticate instance, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 when the current message or sub-item runs out, which ends the
		// loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			string text;
			switch (field)
			{
			case 1:
				// Every branch creates the object lazily and passes it to NoteObject before
				// reading the value. This way a caller-supplied instance is reused, and a new one
				// is recorded with the reader at most once.
				if (instance == null)
				{
					instance = new Authenticate();
					ProtoReader.NoteObject(instance, reader);
				}
				text = reader.ReadString();
				// The null check keeps any Username already on a merged instance instead of
				// clearing it.
				if (text != null)
				{
					instance.Username = text;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Authenticate();
					ProtoReader.NoteObject(instance, reader);
				}
				text = reader.ReadString();
				if (text != null)
				{
					instance.Password = text;
				}
				break;
			case 3:
				if (instance == null)
				{
					instance = new Authenticate();
					ProtoReader.NoteObject(instance, reader);
				}
				// Unlike the string fields, this assigns the value read directly, so a false on
				// the wire overwrites true on a merged instance.
				instance.Success = reader.ReadBoolean();
				break;
			case 4:
				if (instance == null)
				{
					instance = new Authenticate();
					ProtoReader.NoteObject(instance, reader);
				}
				instance.AccountId = BclHelpers.ReadGuid(reader);
				break;
			// Unknown field numbers are skipped rather than rejected, so data with extra fields
			// still reads into the fields known here.
			default:
				if (instance == null)
				{
					instance = new Authenticate();
					ProtoReader.NoteObject(instance, reader);
				}
				reader.SkipField();
				break;
			}
		}
		// Input with no fields still yields a new object. Together with the branches above, this
		// means the method never returns null.
		if (instance == null)
		{
			instance = new Authenticate();
			ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Each branch uses `as`, which also matches classes derived from the tested type, so the order
	/// of the checks decides which branch a derived class takes. The field numbers go from 100 for
	/// Dialog up to 8000 for ChatMessage.
	/// </summary>
	private static void Write(Message instance, ProtoWriter writer)
	{
		object obj;
		if ((obj = instance as Dialog) != null)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
			// StartSubItem and EndSubItem wrap the nested body so that its length can be written
			// as a prefix. The token returned here must be handed back to the matching EndSubItem.
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((Dialog)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as KeepAlive) != null)
		{
			ProtoWriter.WriteFieldHeader(200, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((KeepAlive)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as Authenticate) != null)
		{
			ProtoWriter.WriteFieldHeader(300, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((Authenticate)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as NewsListing) != null)
		{
			ProtoWriter.WriteFieldHeader(400, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((NewsListing)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as NoticeListing) != null)
		{
			ProtoWriter.WriteFieldHeader(500, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((NoticeListing)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FeedbackSubmit) != null)
		{
			ProtoWriter.WriteFieldHeader(600, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FeedbackSubmit)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as StatisticsListing) != null)
		{
			ProtoWriter.WriteFieldHeader(700, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((StatisticsListing)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FrameDump) != null)
		{
			ProtoWriter.WriteFieldHeader(800, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FrameDump)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as Logout) != null)
		{
			ProtoWriter.WriteFieldHeader(900, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((Logout)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FriendList) != null)
		{
			// The field numbers jump here from 900 to 2100. They are part of the wire format, so a
			// changed number makes older data read under a different subtype or be skipped.
			ProtoWriter.WriteFieldHeader(2100, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FriendList)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FriendListStatus) != null)
		{
			ProtoWriter.WriteFieldHeader(2200, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FriendListStatus)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FriendListInvites) != null)
		{
			ProtoWriter.WriteFieldHeader(2300, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FriendListInvites)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FriendListRequest) != null)
		{
			ProtoWriter.WriteFieldHeader(2400, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FriendListRequest)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FriendWhisper) != null)
		{
			ProtoWriter.WriteFieldHeader(2500, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FriendWhisper)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as FriendInvite) != null)
		{
			ProtoWriter.WriteFieldHeader(2600, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((FriendInvite)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingSoloStart) != null)
		{
			// The matchmaking numbers start at 3400 and rise by 100 per type, through
			// MatchmakingGroupUpdate at 4400.
			ProtoWriter.WriteFieldHeader(3400, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingSoloStart)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingCancel) != null)
		{
			ProtoWriter.WriteFieldHeader(3500, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingCancel)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingStatus) != null)
		{
			ProtoWriter.WriteFieldHeader(3600, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingStatus)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingReconnectBegin) != null)
		{
			ProtoWriter.WriteFieldHeader(3700, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingReconnectBegin)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingReconnectEnd) != null)
		{
			ProtoWriter.WriteFieldHeader(3800, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingReconnectEnd)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingGroupCreate) != null)
		{
			ProtoWriter.WriteFieldHeader(3900, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingGroupCreate)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingGroupJoin) != null)
		{
			ProtoWriter.WriteFieldHeader(4000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingGroupJoin)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingGroupLeave) != null)
		{
			ProtoWriter.WriteFieldHeader(4100, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingGroupLeave)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingGroupStart) != null)
		{
			ProtoWriter.WriteFieldHeader(4200, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingGroupStart)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingGroupInvite) != null)
		{
			ProtoWriter.WriteFieldHeader(4300, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingGroupInvite)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as MatchmakingGroupUpdate) != null)
		{
			ProtoWriter.WriteFieldHeader(4400, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((MatchmakingGroupUpdate)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as LobbyMessage) != null)
		{
			// LobbyMessage is the only lobby type tested here. Any lobby subclass of it lands in
			// this branch, and its Write overload receives it.
			ProtoWriter.WriteFieldHeader(5000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((LobbyMessage)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if ((obj = instance as ChatMessage) != null)
		{
			ProtoWriter.WriteFieldHeader(8000, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write((ChatMessage)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (instance.GetType() != typeof(Message))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Message), instance.GetType());
		}
		// The base fields come after the subtype block, in the outer message. For example, a
		// KeepAlive with ResponseKey 5 and Rank 0 becomes field 200 with its sub-message, then
		// field 1 with value 5, and field 2 is left out.
		int responseKey = instance.ResponseKey;
		if (responseKey != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(responseKey, writer);
		}
		// Zero is treated as the default and omitted, like ResponseKey, so a reader sees Rank 0
		// only by its absence.
		int rank = instance.Rank;
		if (rank != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rank, writer);
		}
	}
}
