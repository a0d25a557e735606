/*
 * Reads and writes the matchmaking messages in protocol buffer format, with one static Write and
 * one static Read per message type on a protobuf-net TypeModel. Each Write first rejects any
 * instance whose runtime type is not exactly the expected class, then writes each field that
 * differs from its default (zero, false, null or Guid.Empty) under a fixed field number and wire
 * type. Each Read loops over field headers, creates the target object on the first field it sees,
 * and registers it with the reader through NoteObject before filling it. Unknown field numbers are
 * skipped. A message with every field at its default therefore writes no bytes and reads back as a
 * freshly constructed object. For each type, the Write and Read field numbers must stay identical.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf.Serializers;

public sealed partial class ZalmeVex : TypeModel
{

    /// <summary>
    /// Fills a FriendInvite from the reader: field 1 is the username string and field 2 is the
    /// Accept flag. When a non-null instance is passed in, values from the wire overwrite its
    /// properties one by one, and properties with no field on the wire keep the caller's values, so
    /// this merges rather than replaces.
    /// </summary>
    private static global::FENVIBEXCloudService.FriendInvite Read(global::FENVIBEXCloudService.FriendInvite instance, ProtoReader source)
    {
        // ReadFieldHeader returns the next field number, or zero or less once the message ends, so
        // the loop runs once per field on the wire, in wire order.
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    // The object is created only when the first field arrives and is passed to
                    // NoteObject right away, before any field is read into it. The same guard is
                    // repeated in every case because any field number can come first.
                    if (instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
                    // A null result leaves the existing Username in place instead of clearing it.
                    var username = source.ReadString();
                    if(username != null)
                    {
                        instance.Username = username;
                    }
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
                    instance.Accept = source.ReadBoolean();
                    break;
                default:
                    // Field numbers this reader does not know are consumed with SkipField so the
                    // stream stays aligned for the next header. Even then an instance is created,
                    // so the result is never null.
                    if (instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        // Reached with a null instance only when the message had no fields at all, for example a
        // zero-length payload. A new object is still returned so callers need not check for null.
        if (instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a MatchmakingSoloStart with Size as field 1, Ranked as field 2, Username as 3,
    /// MatchmakingRating as 4, Region as 5 and Version as 6. Fields are emitted in that order, but
    /// the reader accepts them in any order.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingSoloStart instance, ProtoWriter dest)
    {
        // The exact-type check makes a derived class fail loudly instead of losing its extra
        // members silently. GetType is called on instance, so the caller must not pass null.
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingSoloStart)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingSoloStart), instance.GetType());
        int size;
        size = instance.Size;
        // A zero Size is omitted, and the reader then leaves Size at the constructor's value. For
        // example, Size 2 with Ranked false writes the bytes 08 02 (tag for field 1 as a varint,
        // then the value), and Ranked adds nothing.
        if(size != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(size, dest);
        }
        bool ranked;
        ranked = instance.Ranked;
        if(ranked != false)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(ranked, dest);
        }
        string username;
        username = instance.Username;
        // Only null is skipped. An empty string is still written as field 3 with length zero, so
        // empty and null stay distinguishable on the wire.
        if(username != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(username, dest);
        }
        int matchmakingRating;
        matchmakingRating = instance.MatchmakingRating;
        // As in protocol buffers int32, a negative rating written as a varint takes ten bytes,
        // whereas a small positive one takes one or two.
        if(matchmakingRating != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(matchmakingRating, dest);
        }
        string region;
        region = instance.Region;
        if(region != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(region, dest);
        }
        string version;
        version = instance.Version;
        if(version != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(version, dest);
        }
    }

    /// <summary>
    /// Reverses the matching Write for MatchmakingSoloStart using the same six field numbers. If a
    /// field number appears more than once, each occurrence assigns again, so the last one on the
    /// wire wins for every field here.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingSoloStart Read(global::FENVIBEXCloudService.MatchmakingSoloStart instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Size = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Ranked = source.ReadBoolean();
                    break;
                case 3:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    var username = source.ReadString();
                    if(username != null)
                    {
                        instance.Username = username;
                    }
                    break;
                case 4:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    instance.MatchmakingRating = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    var region = source.ReadString();
                    if(region != null)
                    {
                        instance.Region = region;
                    }
                    break;
                case 6:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    var version = source.ReadString();
                    if(version != null)
                    {
                        instance.Version = version;
                    }
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a MatchmakingCancel, whose only content is the Group identifier as field 1.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingCancel instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingCancel)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingCancel), instance.GetType());
        global::System.Guid group;
        group = instance.Group;
        // Guid.Empty is treated as "no group" and not written. A cancel without a group therefore
        // serializes to zero bytes and reads back with Group left at the constructor's value.
        if(group != global::System.Guid.Empty)
        {
            // The Guid goes out length-delimited (WireType.String) because BclHelpers writes it as
            // a small nested message rather than as a scalar.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(group, dest);
        }
    }

    /// <summary>
    /// Reads the Group identifier from field 1 through the same BclHelpers encoding that the Write
    /// uses.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingCancel Read(global::FENVIBEXCloudService.MatchmakingCancel instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingCancel(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingCancel(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingCancel(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Status and group are each optional, so a NotInMatchmakingPool status with an empty group serializes to zero
    /// bytes.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingStatus instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingStatus)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingStatus), instance.GetType());
        global::FENVIBEXCloudService.AccountMatchmakingStatus status;
        status = instance.Status;
        // NotInMatchmakingPool is the default and is never written. A reader that sees no field 1 leaves Status at
        // whatever the new instance starts with, so NotInMatchmakingPool should stay the zero-valued member for the
        // round trip to hold.
        if(status != global::FENVIBEXCloudService.AccountMatchmakingStatus.NotInMatchmakingPool)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Each enum member is mapped to an explicit wire number (NotInMatchmakingPool 0, Queue 1, QueueSoloAuto
            // 2, QueueGroupAuto 3, Reconnect 4). Reordering or renumbering the C# enum does not
            // change the wire format, but a new member must be added both here and in the reader,
            // or writing it throws.
            switch (status)
            {
                // This branch cannot be reached because NotInMatchmakingPool is filtered out above. It keeps the
                // table complete if the default check changes.
                case global::FENVIBEXCloudService.AccountMatchmakingStatus.NotInMatchmakingPool:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::FENVIBEXCloudService.AccountMatchmakingStatus.Queue:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueSoloAuto:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueGroupAuto:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                case global::FENVIBEXCloudService.AccountMatchmakingStatus.Reconnect:
                    ProtoWriter.WriteInt32(4, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, status);
                    break;
            }
        }
        global::System.Guid group;
        group = instance.Group;
        if(group != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            BclHelpers.WriteGuid(group, dest);
        }
    }

    /// <summary>
    /// Reads MatchmakingStatus, where field 1 carries the status as a wire number and field 2 the
    /// group Guid. The wire number is translated through an explicit table instead of being cast,
    /// so that the mapping matches the Write table even if the C# enum values differ.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingStatus Read(global::FENVIBEXCloudService.MatchmakingStatus instance, ProtoReader source)
    {
        // The local holds the last status decoded. It is copied to the instance only inside the
        // field-1 case, so when there is no field 1 the instance keeps its own Status.
        global::FENVIBEXCloudService.AccountMatchmakingStatus status = default(global::FENVIBEXCloudService.AccountMatchmakingStatus);
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
                    int wireStatus = source.ReadInt32();
                    // Example: wire value 3 becomes QueueGroupAuto and 0 becomes
                    // NotInMatchmakingPool. This table is the inverse of the one in Write, and the
                    // two must change together.
                    switch (wireStatus)
                    {
                        case 0:
                            status = global::FENVIBEXCloudService.AccountMatchmakingStatus.NotInMatchmakingPool;
                            break;
                        case 1:
                            status = global::FENVIBEXCloudService.AccountMatchmakingStatus.Queue;
                            break;
                        case 2:
                            status = global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueSoloAuto;
                            break;
                        case 3:
                            status = global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueGroupAuto;
                            break;
                        case 4:
                            status = global::FENVIBEXCloudService.AccountMatchmakingStatus.Reconnect;
                            break;
                        default:
                            // A number outside 0 to 4, such as 7 from a sender with a newer enum,
                            // goes to ThrowEnumException instead of being stored as an undefined
                            // enum value.
                            source.ThrowEnumException(typeof(global::FENVIBEXCloudService.AccountMatchmakingStatus), wireStatus);
                            break;
                    }
                    instance.Status = status;
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes MatchmakingReconnectBegin, whose only field is Timer as field 1. A Timer of 0 is not
    /// written, so the message becomes empty.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingReconnectBegin instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingReconnectBegin)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingReconnectBegin), instance.GetType());
        int timer;
        timer = instance.Timer;
        if(timer != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(timer, dest);
        }
    }

    /// <summary>
    /// Reads Timer back from field 1. When the field is absent, Timer keeps whatever the instance
    /// already held.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingReconnectBegin Read(global::FENVIBEXCloudService.MatchmakingReconnectBegin instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectBegin(); ProtoReader.NoteObject(instance, source); }
                    instance.Timer = source.ReadInt32();
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectBegin(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectBegin(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes MatchmakingReconnectEnd: Allowed as field 1, GameServerEndPoint as field 2 and
    /// LobbyId as field 3. A refusal (Allowed false) with no endpoint and an empty lobby id
    /// produces no bytes at all.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingReconnectEnd instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingReconnectEnd)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingReconnectEnd), instance.GetType());
        bool allowed;
        allowed = instance.Allowed;
        if(allowed != false)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(allowed, dest);
        }
        string gameServerEndPoint;
        gameServerEndPoint = instance.GameServerEndPoint;
        if(gameServerEndPoint != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(gameServerEndPoint, dest);
        }
        global::System.Guid lobbyId;
        lobbyId = instance.LobbyId;
        if(lobbyId != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            BclHelpers.WriteGuid(lobbyId, dest);
        }
    }

    /// <summary>
    /// Reads the three MatchmakingReconnectEnd fields. Allowed is set only when field 1 is present,
    /// so an empty payload yields Allowed at its constructor value.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingReconnectEnd Read(global::FENVIBEXCloudService.MatchmakingReconnectEnd instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    instance.Allowed = source.ReadBoolean();
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    var gameServerEndPoint = source.ReadString();
                    if(gameServerEndPoint != null)
                    {
                        instance.GameServerEndPoint = gameServerEndPoint;
                    }
                    break;
                case 3:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    instance.LobbyId = BclHelpers.ReadGuid(source);
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes MatchmakingGroupCreate: Username as field 1 and the Custom flag as field 2, omitted
    /// when false.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupCreate instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingGroupCreate)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupCreate), instance.GetType());
        string username;
        username = instance.Username;
        if(username != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(username, dest);
        }
        bool custom;
        custom = instance.Custom;
        if(custom != false)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(custom, dest);
        }
    }

    /// <summary>
    /// Reads Username from field 1 and Custom from field 2. A null string read keeps the previous
    /// Username.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupCreate Read(global::FENVIBEXCloudService.MatchmakingGroupCreate instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
                    var username = source.ReadString();
                    if(username != null)
                    {
                        instance.Username = username;
                    }
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
                    instance.Custom = source.ReadBoolean();
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes MatchmakingGroupJoin: the Group Guid as field 1 (omitted when empty) and Username as
    /// field 2 (omitted when null).
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupJoin instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingGroupJoin)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupJoin), instance.GetType());
        global::System.Guid group;
        group = instance.Group;
        if(group != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(group, dest);
        }
        string username;
        username = instance.Username;
        if(username != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(username, dest);
        }
    }

    /// <summary>
    /// Reads the group from field 1 and the username from field 2, in whatever order they arrive.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupJoin Read(global::FENVIBEXCloudService.MatchmakingGroupJoin instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
                    var username = source.ReadString();
                    if(username != null)
                    {
                        instance.Username = username;
                    }
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// MatchmakingGroupLeave carries no data. After the type check nothing is written, so its
    /// serialized form is always empty.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupLeave instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingGroupLeave)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupLeave), instance.GetType());
    }

    /// <summary>
    /// Every field header found is skipped, so any payload, empty or not, gives a new or unchanged
    /// instance with nothing set from the wire.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupLeave Read(global::FENVIBEXCloudService.MatchmakingGroupLeave instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupLeave(); ProtoReader.NoteObject(instance, source); }
            source.SkipField();
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupLeave(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes MatchmakingGroupStart with Ranked as field 1 and Size as field 2. This is the reverse
    /// of MatchmakingSoloStart, so the numbering must not be copied between the two types.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupStart instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingGroupStart)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupStart), instance.GetType());
        bool ranked;
        ranked = instance.Ranked;
        if(ranked != false)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(ranked, dest);
        }
        int size;
        size = instance.Size;
        if(size != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(size, dest);
        }
    }

    /// <summary>
    /// Reads Ranked from field 1 and Size from field 2, mirroring the Write just above.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupStart Read(global::FENVIBEXCloudService.MatchmakingGroupStart instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Ranked = source.ReadBoolean();
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Size = source.ReadInt32();
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes MatchmakingGroupInvite: the Group Guid as field 1 and Username as field 2, each
    /// omitted when at its default.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupInvite instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingGroupInvite)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupInvite), instance.GetType());
        global::System.Guid group;
        group = instance.Group;
        if(group != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(group, dest);
        }
        string username;
        username = instance.Username;
        if(username != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(username, dest);
        }
    }

    /// <summary>
    /// Reads the group from field 1 and the username from field 2 into a new or caller-supplied
    /// instance.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupInvite Read(global::FENVIBEXCloudService.MatchmakingGroupInvite instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                case 2:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
                    var username = source.ReadString();
                    if(username != null)
                    {
                        instance.Username = username;
                    }
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes the Members array as a repeated field 1, with one header and one string per element
    /// rather than a packed block. A null array writes nothing, and an empty array also writes
    /// nothing.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupUpdate instance, ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::FENVIBEXCloudService.MatchmakingGroupUpdate)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupUpdate), instance.GetType());
        string[] members;
        members = instance.Members;
        if(members != null)
        {
            for(int i = 0; i < members.Length; i++)
            {
                string member;
                member = members[i];
                // Null elements are dropped, so positions shift. For example, ["a", null, "b"]
                // goes out as two entries and reads back as ["a", "b"].
                if(member != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(member, dest);
                }
            }
        }
    }

    /// <summary>
    /// Reads the repeated field 1 into Members. Entries are appended to any array the instance
    /// already holds instead of replacing it, which matches protocol buffers merge behaviour for
    /// repeated fields.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupUpdate Read(global::FENVIBEXCloudService.MatchmakingGroupUpdate instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupUpdate(); ProtoReader.NoteObject(instance, source); }
                    // The current field number is saved so that TryReadFieldHeader below consumes
                    // only further headers with this same number.
                    int field = source.FieldNumber;
                    var oldItems = instance.Members;
                    List<string> list;
                    list = new List<string>();
                    // The first string has already had its header read, so the loop adds it and
                    // then keeps reading while the next header is also field 1. A run of three
                    // consecutive member entries is gathered in one pass.
                    do{ list.Add(source.ReadString());}
                    while (source.TryReadFieldHeader(field));
                    // Old and new entries are joined into a fresh array. For example, existing
                    // ["a"] plus wire entries "b" and "c" gives ["a", "b", "c"]. If field 1
                    // appears again after some other field, that later run is appended the same
                    // way.
                    int oldCount = oldItems == null ? 0 : oldItems.Length;
                    var combined = new string[oldCount + list.Count];
                    if(oldCount != 0) oldItems.CopyTo(combined, 0);
                    list.CopyTo(combined, oldCount);
                    if(combined != null)
                    {
                        instance.Members = combined;
                    }
                    break;
                default:
                    if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupUpdate(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupUpdate(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
}
