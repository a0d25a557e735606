using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf.Serializers;

public sealed partial class ZalmeVex : TypeModel
{

    /// <summary>
    /// Reads a FriendInvite. Field 1 is Username and field 2 is Accept. When a field repeats, the
    /// last value wins.
    /// </summary>
    private static global::FENVIBEXCloudService.FriendInvite Read(global::FENVIBEXCloudService.FriendInvite instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    // The instance is created lazily on the first field and registered with
                    // NoteObject, so the reader can track it as a reference. Every branch repeats
                    // this because any field may come first.
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp1 = source.ReadString();
                    // The null check guards the property setter. When the string is null the
                    // instance keeps its constructor default for Username.
                    if(__typed_tmp1 != null)
                    {
                        instance.Username = (string)__typed_tmp1;
                    }
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
                    instance.Accept = source.ReadBoolean();
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
                    // Unknown field numbers are skipped rather than rejected. Newer senders can
                    // add fields without breaking this reader, but the extra data is lost if the
                    // message is re-serialized.
                    source.SkipField();
                    break;
            }
        }
        // An empty payload still yields a fresh instance with default values, never null.
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.FriendInvite(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Field numbers 1 to 6 must match the reader below. Size and Ranked come first here, while
    /// MatchmakingGroupStart uses the opposite order, Ranked 1 and Size 2.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingSoloStart instance, ProtoWriter dest)
    {
        // Only the exact type is accepted. A subclass instance throws rather than being written as
        // the base type and losing its extra data.
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingSoloStart)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingSoloStart), instance.GetType());
        int val;
        val = (int)(instance.Size);
        // Proto3-style defaults: zero, false and null are left out entirely. A reader therefore
        // cannot tell an explicit 0 Size from an absent one.
        if(val != (int)(0))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        bool val2;
        val2 = (bool)(instance.Ranked);
        if(val2 != (bool)(false))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val2, dest);
        }
        string val3;
        val3 = (string)(instance.Username);
        if(val3 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val3, dest);
        }
        int val4;
        val4 = (int)(instance.MatchmakingRating);
        if(val4 != (int)(0))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val4, dest);
        }
        string val5;
        val5 = (string)(instance.Region);
        if(val5 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(val5, dest);
        }
        string val6;
        val6 = (string)(instance.Version);
        if(val6 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(val6, dest);
        }
    }

    /// <summary>
    /// Fields may arrive in any order, and the switch handles each one independently.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingSoloStart Read(global::FENVIBEXCloudService.MatchmakingSoloStart instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    // Negative values written by WriteInt32 are sign-extended to ten bytes on the
                    // wire, and ReadInt32 restores them.
                    instance.Size = source.ReadInt32();
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Ranked = source.ReadBoolean();
                    break;
                case 3:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp3 = source.ReadString();
                    if(__typed_tmp3 != null)
                    {
                        instance.Username = (string)__typed_tmp3;
                    }
                    break;
                case 4:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    instance.MatchmakingRating = source.ReadInt32();
                    break;
                case 5:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp5 = source.ReadString();
                    if(__typed_tmp5 != null)
                    {
                        instance.Region = (string)__typed_tmp5;
                    }
                    break;
                case 6:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp6 = source.ReadString();
                    if(__typed_tmp6 != null)
                    {
                        instance.Version = (string)__typed_tmp6;
                    }
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingSoloStart(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    private static void Write(global::FENVIBEXCloudService.MatchmakingCancel instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingCancel)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingCancel), instance.GetType());
        global::System.Guid val;
        val = (global::System.Guid)(instance.Group);
        // Guid.Empty is treated as unset and not written. A cancel for the empty group is
        // therefore indistinguishable from a message with no group.
        if(val != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // Guids go out as a length-delimited field with BclHelpers' own layout, so the reader
            // must use BclHelpers.ReadGuid for the same field.
            BclHelpers.WriteGuid(val, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingCancel Read(global::FENVIBEXCloudService.MatchmakingCancel instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingCancel(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingCancel(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingCancel(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Status and group are each optional, so a NotInMatchmakingPool status with an empty group serializes to zero
    /// bytes.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingStatus instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingStatus)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingStatus), instance.GetType());
        global::FENVIBEXCloudService.AccountMatchmakingStatus val;
        val = (global::FENVIBEXCloudService.AccountMatchmakingStatus)(instance.Status);
        // NotInMatchmakingPool is the default and is never written. A reader that sees no field 1 leaves Status at
        // whatever the new instance starts with, so NotInMatchmakingPool should stay the zero-valued member for the
        // round trip to hold.
        if(val != global::FENVIBEXCloudService.AccountMatchmakingStatus.NotInMatchmakingPool)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Each enum member is mapped to an explicit wire number (NotInMatchmakingPool 0, Queue 1, QueueSoloAuto
            // 2, QueueGroupAuto 3, Reconnect 4). Reordering or renumbering the C# enum does not
            // change the wire format, but a new member must be added both here and in the reader,
            // or writing it throws.
            switch (val)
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
                    ProtoWriter.ThrowEnumException(dest, val);
                    break;
            }
        }
        global::System.Guid val2;
        val2 = (global::System.Guid)(instance.Group);
        if(val2 != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            BclHelpers.WriteGuid(val2, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingStatus Read(global::FENVIBEXCloudService.MatchmakingStatus instance, ProtoReader source)
    {
        // The decoded status is held in a local that starts at the enum default. It is assigned to
        // instance.Status only once a value has been matched, so an unknown number throws before
        // the instance is touched.
        global::FENVIBEXCloudService.AccountMatchmakingStatus val = default(global::FENVIBEXCloudService.AccountMatchmakingStatus);
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
                    int num2 = source.ReadInt32();
                    // The wire number is mapped back to the enum explicitly, and must mirror the
                    // writer's table. A number outside 0 to 4 throws instead of producing an
                    // undefined enum value.
                    switch (num2)
                    {
                        case 0:
                            val = global::FENVIBEXCloudService.AccountMatchmakingStatus.NotInMatchmakingPool;
                            break;
                        case 1:
                            val = global::FENVIBEXCloudService.AccountMatchmakingStatus.Queue;
                            break;
                        case 2:
                            val = global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueSoloAuto;
                            break;
                        case 3:
                            val = global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueGroupAuto;
                            break;
                        case 4:
                            val = global::FENVIBEXCloudService.AccountMatchmakingStatus.Reconnect;
                            break;
                        default:
                            source.ThrowEnumException(typeof(global::FENVIBEXCloudService.AccountMatchmakingStatus), num2);
                            break;
                    }
                    instance.Status = val;
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingStatus(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// A Timer of 0 is omitted, so a zero timer reads back as the type's default.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingReconnectBegin instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingReconnectBegin)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingReconnectBegin), instance.GetType());
        int val3;
        val3 = (int)(instance.Timer);
        if(val3 != (int)(0))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val3, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingReconnectBegin Read(global::FENVIBEXCloudService.MatchmakingReconnectBegin instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectBegin(); ProtoReader.NoteObject(instance, source); }
                    instance.Timer = source.ReadInt32();
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectBegin(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectBegin(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes Allowed as field 1, GameServerEndPoint as field 2 and LobbyId as field 3, each only
    /// when it is not the default.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingReconnectEnd instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingReconnectEnd)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingReconnectEnd), instance.GetType());
        bool val4;
        val4 = (bool)(instance.Allowed);
        if(val4 != (bool)(false))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val4, dest);
        }
        string val5;
        val5 = (string)(instance.GameServerEndPoint);
        if(val5 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val5, dest);
        }
        global::System.Guid val6;
        val6 = (global::System.Guid)(instance.LobbyId);
        if(val6 != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            BclHelpers.WriteGuid(val6, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingReconnectEnd Read(global::FENVIBEXCloudService.MatchmakingReconnectEnd instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    instance.Allowed = source.ReadBoolean();
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp5 = source.ReadString();
                    if(__typed_tmp5 != null)
                    {
                        instance.GameServerEndPoint = (string)__typed_tmp5;
                    }
                    break;
                case 3:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    instance.LobbyId = BclHelpers.ReadGuid(source);
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingReconnectEnd(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Custom is written only when it is true.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupCreate instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingGroupCreate)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupCreate), instance.GetType());
        string val7;
        val7 = (string)(instance.Username);
        if(val7 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val7, dest);
        }
        bool val8;
        val8 = (bool)(instance.Custom);
        if(val8 != (bool)(false))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val8, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingGroupCreate Read(global::FENVIBEXCloudService.MatchmakingGroupCreate instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp7 = source.ReadString();
                    if(__typed_tmp7 != null)
                    {
                        instance.Username = (string)__typed_tmp7;
                    }
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
                    instance.Custom = source.ReadBoolean();
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupCreate(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// This uses the same field layout as MatchmakingGroupInvite: Group as field 1 and Username as
    /// field 2.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupJoin instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingGroupJoin)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupJoin), instance.GetType());
        global::System.Guid val9;
        val9 = (global::System.Guid)(instance.Group);
        if(val9 != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(val9, dest);
        }
        string val10;
        val10 = (string)(instance.Username);
        if(val10 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val10, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingGroupJoin Read(global::FENVIBEXCloudService.MatchmakingGroupJoin instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp9 = source.ReadString();
                    if(__typed_tmp9 != null)
                    {
                        instance.Username = (string)__typed_tmp9;
                    }
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupJoin(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// The message has no fields and is written as an empty body after the subtype check.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupLeave instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingGroupLeave)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupLeave), instance.GetType());
    }

    /// <summary>
    /// Every field is unknown to this type, so each one is skipped. The result is always a fresh
    /// instance, or the passed-in instance unchanged.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupLeave Read(global::FENVIBEXCloudService.MatchmakingGroupLeave instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupLeave(); ProtoReader.NoteObject(instance, source); }
            source.SkipField();
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupLeave(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Ranked is field 1 and Size is field 2, the reverse of MatchmakingSoloStart. Numbers must not
    /// be copied between the two types.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupStart instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingGroupStart)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupStart), instance.GetType());
        bool val11;
        val11 = (bool)(instance.Ranked);
        if(val11 != (bool)(false))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val11, dest);
        }
        int val12;
        val12 = (int)(instance.Size);
        if(val12 != (int)(0))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val12, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingGroupStart Read(global::FENVIBEXCloudService.MatchmakingGroupStart instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Ranked = source.ReadBoolean();
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
                    instance.Size = source.ReadInt32();
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupStart(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupInvite instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingGroupInvite)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupInvite), instance.GetType());
        global::System.Guid val13;
        val13 = (global::System.Guid)(instance.Group);
        if(val13 != global::System.Guid.Empty)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            BclHelpers.WriteGuid(val13, dest);
        }
        string val14;
        val14 = (string)(instance.Username);
        if(val14 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val14, dest);
        }
    }

    private static global::FENVIBEXCloudService.MatchmakingGroupInvite Read(global::FENVIBEXCloudService.MatchmakingGroupInvite instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
                    instance.Group = BclHelpers.ReadGuid(source);
                    break;
                case 2:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
                    var __typed_tmp13 = source.ReadString();
                    if(__typed_tmp13 != null)
                    {
                        instance.Username = (string)__typed_tmp13;
                    }
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupInvite(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Members is a repeated, non-packed string field 1, written with one header per element.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchmakingGroupUpdate instance, ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::FENVIBEXCloudService.MatchmakingGroupUpdate)) TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchmakingGroupUpdate), instance.GetType());
        string[] val15;
        val15 = (string[])(instance.Members);
        // A null Members array writes nothing at all, and an empty array also writes nothing. Both
        // read back as the default Members value of a fresh MatchmakingGroupUpdate, so null and
        // empty are not distinguished on the wire.
        if(val15 != null)
        {
            for(int i = 0; i < val15.Length; i++)
            {
                string val16;
                val16 = (string)(val15[i]);
                // Null elements are skipped silently rather than written as empty strings, so
                // indexes in Members are not preserved across serialization.
                if(val16 != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(val16, dest);
                }
            }
        }
    }

    /// <summary>
    /// The result is assigned to Members only after the new combined array is built, so a read that
    /// fails partway leaves the previous array untouched.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchmakingGroupUpdate Read(global::FENVIBEXCloudService.MatchmakingGroupUpdate instance, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            switch (source.FieldNumber)
            {
                case 1:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupUpdate(); ProtoReader.NoteObject(instance, source); }
                    // The field number is captured so the loop below keeps consuming consecutive
                    // entries with the same number. A run broken by another field ends the loop,
                    // and a later run with field 1 comes back here and is appended again.
                    int field19 = source.FieldNumber;
                    var oldItems19 = instance.Members;
                    List<string> list19;
                    list19 = new List<string>();
                    // Each entry is read with ReadString and added as is. The writer never emits
                    // null members, so a round trip drops any null slots from the original array,
                    // and the element count can shrink.
                    do{ list19.Add(source.ReadString());}
                    while (source.TryReadFieldHeader(field19));
                    // Repeated field 1 appends to any Members already on the instance rather than
                    // replacing them. Example: 2 existing members plus a run of 3 strings gives a
                    // new 5-element array, old entries first.
                    int oldIdx19 = oldItems19 == null ? 0 : oldItems19.Length;
                    var tmp19 = new string[oldIdx19 + list19.Count];
                    if(oldIdx19 != 0) oldItems19.CopyTo(tmp19, 0);
                    list19.CopyTo(tmp19, oldIdx19);
                    var __typed_tmp19 = (string[])tmp19;
                    if(__typed_tmp19 != null)
                    {
                        instance.Members = (string[])__typed_tmp19;
                    }
                    break;
                default:
                    if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupUpdate(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if ((object)instance == null) { instance = new global::FENVIBEXCloudService.MatchmakingGroupUpdate(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
}
