/*
 * Routes protobuf-net serialization and deserialization of the FENVIBEXCloudService message and
 * data types through an integer key, with ZalmeVex acting as the TypeModel the library calls into.
 * The library passes the key of a type, and Serialize and Deserialize switch on it to forward to
 * the typed Write or Read overload for that type. Both switches must number the types identically,
 * from 0 through 55. Deserialize also receives any existing instance to read into and returns the
 * resulting object. Four types are read through small helpers that substitute a default value when
 * no instance is supplied, instead of casting a null object directly.
 */
using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006

public sealed partial class ZalmeVex : TypeModel
{
    /// <summary>
    /// The constructor does no setup of its own; all dispatch goes through the Serialize and
    /// Deserialize overrides below.
    /// </summary>
    public ZalmeVex()
    {
    }

    /// <summary>
    /// Called by the protobuf-net runtime with the key of the type being written. The key selects
    /// the concrete type that value is cast to, and the matching Write overload emits its fields to
    /// dest. A key outside 0 to 55 matches no case, so nothing is written and no error is raised
    /// here. A value whose runtime type does not fit its key makes the cast throw
    /// InvalidCastException.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // The key numbering is shared with Deserialize. Reordering or inserting a case here
        // without the same change there would read data back as a different type than was written.
        switch (key)
        {
            // Each case casts to one type and calls the Write overload chosen at compile time from
            // that static type. The cast therefore decides which field layout is written.
            case 0:
                Write((FENVIBEXCloudService.Authenticate)value, dest);
                break;
            case 1:
                Write((FENVIBEXCloudService.Dialog)value, dest);
                break;
            case 2:
                Write((FENVIBEXCloudService.KeepAlive)value, dest);
                break;
            case 3:
                Write((FENVIBEXCloudService.NewsListing)value, dest);
                break;
            case 4:
                Write((FENVIBEXCloudService.NoticeListing)value, dest);
                break;
            case 5:
                Write((FENVIBEXCloudService.FeedbackSubmit)value, dest);
                break;
            case 6:
                Write((FENVIBEXCloudService.StatisticsListing)value, dest);
                break;
            case 7:
                Write((FENVIBEXCloudService.FrameDump)value, dest);
                break;
            case 8:
                Write((FENVIBEXCloudService.Logout)value, dest);
                break;
            case 9:
                Write((FENVIBEXCloudService.FriendList)value, dest);
                break;
            case 10:
                Write((FENVIBEXCloudService.FriendListStatus)value, dest);
                break;
            case 11:
                Write((FENVIBEXCloudService.FriendListInvites)value, dest);
                break;
            case 12:
                Write((FENVIBEXCloudService.FriendListRequest)value, dest);
                break;
            case 13:
                Write((FENVIBEXCloudService.FriendWhisper)value, dest);
                break;
            case 14:
                Write((FENVIBEXCloudService.FriendInvite)value, dest);
                break;
            case 15:
                Write((FENVIBEXCloudService.MatchmakingSoloStart)value, dest);
                break;
            case 16:
                Write((FENVIBEXCloudService.MatchmakingCancel)value, dest);
                break;
            case 17:
                Write((FENVIBEXCloudService.MatchmakingStatus)value, dest);
                break;
            case 18:
                Write((FENVIBEXCloudService.MatchmakingReconnectBegin)value, dest);
                break;
            case 19:
                Write((FENVIBEXCloudService.MatchmakingReconnectEnd)value, dest);
                break;
            case 20:
                Write((FENVIBEXCloudService.MatchmakingGroupCreate)value, dest);
                break;
            case 21:
                Write((FENVIBEXCloudService.MatchmakingGroupJoin)value, dest);
                break;
            case 22:
                Write((FENVIBEXCloudService.MatchmakingGroupLeave)value, dest);
                break;
            case 23:
                Write((FENVIBEXCloudService.MatchmakingGroupStart)value, dest);
                break;
            case 24:
                Write((FENVIBEXCloudService.MatchmakingGroupInvite)value, dest);
                break;
            case 25:
                Write((FENVIBEXCloudService.MatchmakingGroupUpdate)value, dest);
                break;
            case 26:
                Write((FENVIBEXCloudService.LobbyMessage)value, dest);
                break;
            case 27:
                Write((FENVIBEXCloudService.LobbyError)value, dest);
                break;
            case 28:
                Write((FENVIBEXCloudService.LobbyChatMessage)value, dest);
                break;
            case 29:
                Write((FENVIBEXCloudService.LobbyPickCharacter)value, dest);
                break;
            case 30:
                Write((FENVIBEXCloudService.LobbyPlayerUpdate)value, dest);
                break;
            case 31:
                Write((FENVIBEXCloudService.LobbyOpen)value, dest);
                break;
            case 32:
                Write((FENVIBEXCloudService.LobbyCharacterSelect)value, dest);
                break;
            case 33:
                Write((FENVIBEXCloudService.LobbyGameStarting)value, dest);
                break;
            case 34:
                Write((FENVIBEXCloudService.LobbyGameRunning)value, dest);
                break;
            case 35:
                Write((FENVIBEXCloudService.LobbyReadyCheck)value, dest);
                break;
            case 36:
                Write((FENVIBEXCloudService.LobbyGameDone)value, dest);
                break;
            case 37:
                Write((FENVIBEXCloudService.ChatMessage)value, dest);
                break;
            case 38:
                Write((FENVIBEXCloudService.ChatMessageUser)value, dest);
                break;
            case 39:
                Write((FENVIBEXCloudService.ChatMessageJoin)value, dest);
                break;
            case 40:
                Write((FENVIBEXCloudService.ChatMessageLeave)value, dest);
                break;
            case 41:
                Write((FENVIBEXCloudService.Message)value, dest);
                break;
            case 42:
                Write((FENVIBEXCloudService.CharacterStats)value, dest);
                break;
            case 43:
                Write((FENVIBEXCloudService.DialogModes)value, dest);
                break;
            case 44:
                Write((FENVIBEXCloudService.Feedback)value, dest);
                break;
            case 45:
                // Key 45 is the Invite type nested in FriendListInvites. It is numbered as its own
                // type, separate from its containing class at key 11.
                Write((FENVIBEXCloudService.FriendListInvites.Invite)value, dest);
                break;
            case 46:
                Write((FENVIBEXCloudService.FriendStatus)value, dest);
                break;
            case 47:
                Write((FENVIBEXCloudService.GameStats)value, dest);
                break;
            case 48:
                Write((FENVIBEXCloudService.LobbyGameResult)value, dest);
                break;
            case 49:
                Write((FENVIBEXCloudService.LobbyPlayer)value, dest);
                break;
            case 50:
                Write((FENVIBEXCloudService.MatchResult)value, dest);
                break;
            case 51:
                Write((FENVIBEXCloudService.News)value, dest);
                break;
            case 52:
                Write((FENVIBEXCloudService.Notice)value, dest);
                break;
            case 53:
                Write((FENVIBEXCloudService.PlayerStats)value, dest);
                break;
            case 54:
                Write((FENVIBEXCloudService.AccountMatchmakingStatus)value, dest);
                break;
            case 55:
                // Key 55 is the highest key handled. Adding a type means adding the same new key
                // to both switches.
                Write((FENVIBEXCloudService.NetworkQoS)value, dest);
                break;
        }
    }

    /// <summary>
    /// Called by the runtime to read one object of the keyed type from source. value is an existing
    /// instance to merge into, or null to start fresh, and the matching Read overload returns the
    /// populated object. For most keys value is cast directly, which keeps null as null for
    /// reference types. Keys 43, 46, 54 and 55 go through the helpers below instead.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        switch (key)
        {
            // Each case returns at once, so no break is needed. The code after the switch runs
            // only for keys with no case.
            case 0:
                return Read((FENVIBEXCloudService.Authenticate)value, source);
            case 1:
                return Read((FENVIBEXCloudService.Dialog)value, source);
            case 2:
                return Read((FENVIBEXCloudService.KeepAlive)value, source);
            case 3:
                return Read((FENVIBEXCloudService.NewsListing)value, source);
            case 4:
                return Read((FENVIBEXCloudService.NoticeListing)value, source);
            case 5:
                return Read((FENVIBEXCloudService.FeedbackSubmit)value, source);
            case 6:
                return Read((FENVIBEXCloudService.StatisticsListing)value, source);
            case 7:
                return Read((FENVIBEXCloudService.FrameDump)value, source);
            case 8:
                return Read((FENVIBEXCloudService.Logout)value, source);
            case 9:
                return Read((FENVIBEXCloudService.FriendList)value, source);
            case 10:
                return Read((FENVIBEXCloudService.FriendListStatus)value, source);
            case 11:
                return Read((FENVIBEXCloudService.FriendListInvites)value, source);
            case 12:
                return Read((FENVIBEXCloudService.FriendListRequest)value, source);
            case 13:
                return Read((FENVIBEXCloudService.FriendWhisper)value, source);
            case 14:
                return Read((FENVIBEXCloudService.FriendInvite)value, source);
            case 15:
                return Read((FENVIBEXCloudService.MatchmakingSoloStart)value, source);
            case 16:
                return Read((FENVIBEXCloudService.MatchmakingCancel)value, source);
            case 17:
                return Read((FENVIBEXCloudService.MatchmakingStatus)value, source);
            case 18:
                return Read((FENVIBEXCloudService.MatchmakingReconnectBegin)value, source);
            case 19:
                return Read((FENVIBEXCloudService.MatchmakingReconnectEnd)value, source);
            case 20:
                return Read((FENVIBEXCloudService.MatchmakingGroupCreate)value, source);
            case 21:
                return Read((FENVIBEXCloudService.MatchmakingGroupJoin)value, source);
            case 22:
                return Read((FENVIBEXCloudService.MatchmakingGroupLeave)value, source);
            case 23:
                return Read((FENVIBEXCloudService.MatchmakingGroupStart)value, source);
            case 24:
                return Read((FENVIBEXCloudService.MatchmakingGroupInvite)value, source);
            case 25:
                return Read((FENVIBEXCloudService.MatchmakingGroupUpdate)value, source);
            case 26:
                return Read((FENVIBEXCloudService.LobbyMessage)value, source);
            case 27:
                return Read((FENVIBEXCloudService.LobbyError)value, source);
            case 28:
                return Read((FENVIBEXCloudService.LobbyChatMessage)value, source);
            case 29:
                return Read((FENVIBEXCloudService.LobbyPickCharacter)value, source);
            case 30:
                return Read((FENVIBEXCloudService.LobbyPlayerUpdate)value, source);
            case 31:
                return Read((FENVIBEXCloudService.LobbyOpen)value, source);
            case 32:
                return Read((FENVIBEXCloudService.LobbyCharacterSelect)value, source);
            case 33:
                return Read((FENVIBEXCloudService.LobbyGameStarting)value, source);
            case 34:
                return Read((FENVIBEXCloudService.LobbyGameRunning)value, source);
            case 35:
                return Read((FENVIBEXCloudService.LobbyReadyCheck)value, source);
            case 36:
                return Read((FENVIBEXCloudService.LobbyGameDone)value, source);
            case 37:
                return Read((FENVIBEXCloudService.ChatMessage)value, source);
            case 38:
                return Read((FENVIBEXCloudService.ChatMessageUser)value, source);
            case 39:
                return Read((FENVIBEXCloudService.ChatMessageJoin)value, source);
            case 40:
                return Read((FENVIBEXCloudService.ChatMessageLeave)value, source);
            case 41:
                return Read((FENVIBEXCloudService.Message)value, source);
            case 42:
                return Read((FENVIBEXCloudService.CharacterStats)value, source);
            case 43:
                // Routed through ReadDialogModes rather than a direct cast. For example, with
                // value null the helper reads into default(DialogModes) instead of unboxing null,
                // which would throw NullReferenceException if DialogModes is a value type.
                return ReadDialogModes(value, source);
            case 44:
                return Read((FENVIBEXCloudService.Feedback)value, source);
            case 45:
                return Read((FENVIBEXCloudService.FriendListInvites.Invite)value, source);
            case 46:
                return ReadFriendStatus(value, source);
            case 47:
                return Read((FENVIBEXCloudService.GameStats)value, source);
            case 48:
                return Read((FENVIBEXCloudService.LobbyGameResult)value, source);
            case 49:
                return Read((FENVIBEXCloudService.LobbyPlayer)value, source);
            case 50:
                return Read((FENVIBEXCloudService.MatchResult)value, source);
            case 51:
                return Read((FENVIBEXCloudService.News)value, source);
            case 52:
                return Read((FENVIBEXCloudService.Notice)value, source);
            case 53:
                return Read((FENVIBEXCloudService.PlayerStats)value, source);
            case 54:
                return ReadAccountMatchmakingStatus(value, source);
            case 55:
                return ReadNetworkQoS(value, source);
        }
        // Reached only for a key with no case. Returning null rather than throwing leaves the
        // caller to deal with an unknown type key.
        return null;
    }

    /// <summary>
    /// Shared shape of the four helpers. A non-null value is cast and read into, while null is
    /// replaced by default(T), so the Read overload always receives a typed argument. Being
    /// internal static, they can be called from elsewhere in the assembly without an instance of
    /// the model.
    /// </summary>
    internal static object ReadDialogModes(object value, ProtoReader source)
    {
        // A non-null value is an existing instance, so casting it keeps any state the caller wants
        // merged with the incoming data.
        if (value != null)
        {
            return Read((FENVIBEXCloudService.DialogModes)value, source);
        }
        // For a reference type, default(DialogModes) is null, so this branch then behaves like the
        // direct-cast path. It only changes behavior when the type is a value type.
        return Read(default(FENVIBEXCloudService.DialogModes), source);
    }

    /// <summary>
    /// Same null-to-default handling as ReadDialogModes, applied to FriendStatus at key 46.
    /// </summary>
    internal static object ReadFriendStatus(object value, ProtoReader source)
    {
        if (value != null)
        {
            return Read((FENVIBEXCloudService.FriendStatus)value, source);
        }
        return Read(default(FENVIBEXCloudService.FriendStatus), source);
    }

    /// <summary>
    /// Same pattern for AccountMatchmakingStatus at key 54. The result is boxed back to object on
    /// return, so callers receive a boxed copy when the type is a value type.
    /// </summary>
    internal static object ReadAccountMatchmakingStatus(object value, ProtoReader source)
    {
        if (value != null)
        {
            return Read((FENVIBEXCloudService.AccountMatchmakingStatus)value, source);
        }
        return Read(default(FENVIBEXCloudService.AccountMatchmakingStatus), source);
    }

    /// <summary>
    /// Same pattern for NetworkQoS at key 55, the last key in both switches.
    /// </summary>
    internal static object ReadNetworkQoS(object value, ProtoReader source)
    {
        if (value != null)
        {
            return Read((FENVIBEXCloudService.NetworkQoS)value, source);
        }
        return Read(default(FENVIBEXCloudService.NetworkQoS), source);
    }
}
