/*
 * Serializes and deserializes lobby, chat, feedback, friend and stats types to and from the
 * protocol buffer wire format, using protobuf-net's ProtoWriter and ProtoReader. Each message type
 * has a Write that emits numbered fields, mostly leaving out default values, and a Read that loops
 * over incoming field headers, creates the object lazily and skips unknown fields. ChatMessage is
 * polymorphic. Its Write places the subtype's fields inside a wrapper field numbered 8100, 8200 or
 * 8300, ahead of the base fields, and its Read uses that wrapper to pick the concrete type.
 * CharacterStats nests GameStats as a length-prefixed sub-message, and the two enums map their
 * members to fixed wire numbers.
 */
#pragma warning disable CS1591, CS0612
public sealed partial class ZalmeVex : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Emits PublicEndPoint as length-delimited field 1, and only when it is non-null, so a null
    /// endpoint produces an empty message. The exact-type check makes any subclass of
    /// LobbyGameRunning throw instead of being written with only this type's field.
    /// </summary>
    private static void Write(FENVIBEXCloudService.LobbyGameRunning instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.LobbyGameRunning))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.LobbyGameRunning), instance.GetType());
        {
            string publicEndPoint = instance.PublicEndPoint;
            if ((publicEndPoint != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(publicEndPoint, writer);
            }
        }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or of the
    /// enclosing sub-item. A caller-supplied `instance` is filled in place. When it is null, the
    /// object is created on the first field, and NoteObject registers it with the reader as soon as
    /// it exists.
    /// </summary>
    private static FENVIBEXCloudService.LobbyGameRunning Read(FENVIBEXCloudService.LobbyGameRunning instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    // Every case repeats this lazy creation because any field, known or unknown,
                    // may be the first one read.
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyGameRunning();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        // A null result from ReadString leaves the current PublicEndPoint in place
                        // rather than clearing it.
                        if ((text != null))
                            instance.PublicEndPoint = text;
                    }
                    break;
                // Unknown field numbers are skipped, so a message that carries extra fields still
                // reads. The object is created first so that the result is not null.
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyGameRunning();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        // Reached with `instance` still null only when the input held no fields at all, so an
        // empty message still returns a new object.
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.LobbyGameRunning();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes Ready as field 1 and Timer as field 2, both as varints, and leaves each out at its
    /// default (false or 0). A reader that sees neither field leaves both properties as the new
    /// object has them.
    /// </summary>
    private static void Write(FENVIBEXCloudService.LobbyReadyCheck instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.LobbyReadyCheck))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.LobbyReadyCheck), instance.GetType());
        {
            bool ready = instance.Ready;
            if ((ready != false))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(ready, writer);
            }
        }
        {
            int timer = instance.Timer;
            // Timer is sent as an int32 varint. A small positive value such as 30 takes one byte,
            // but a negative value such as -1 is sign-extended to ten bytes under the protocol
            // buffer rules for int32.
            if ((timer != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(timer, writer);
            }
        }
    }
    /// <summary>
    /// Fields may arrive in any order and may repeat. A repeated field 1 or 2 overwrites the
    /// earlier value, so the last one read wins.
    /// </summary>
    private static FENVIBEXCloudService.LobbyReadyCheck Read(FENVIBEXCloudService.LobbyReadyCheck instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyReadyCheck();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        instance.Ready = reader.ReadBoolean();
                        break;
                    }
                case 2:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyReadyCheck();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        instance.Timer = reader.ReadInt32();
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyReadyCheck();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.LobbyReadyCheck();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes the two scores as fields 1 and 2 and leaves out any score of 0. For Team0Score 3 and
    /// Team1Score 0, only field 1 is sent, as header byte 0x08 followed by 0x03. Read then leaves
    /// Team1Score as the new object has it.
    /// </summary>
    private static void Write(FENVIBEXCloudService.LobbyGameDone instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.LobbyGameDone))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.LobbyGameDone), instance.GetType());
        {
            int team0Score = instance.Team0Score;
            if ((team0Score != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(team0Score, writer);
            }
        }
        {
            int team1Score = instance.Team1Score;
            if ((team1Score != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(team1Score, writer);
            }
        }
    }
    /// <summary>
    /// Scores are read as signed int32 values with no range check. A field that is absent keeps the
    /// value the object already had, and a field that repeats keeps its last value.
    /// </summary>
    private static FENVIBEXCloudService.LobbyGameDone Read(FENVIBEXCloudService.LobbyGameDone instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyGameDone();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.Team0Score = reader.ReadInt32();
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyGameDone();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.Team1Score = reader.ReadInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.LobbyGameDone();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.LobbyGameDone();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Dispatches on the runtime type. A known subtype is written first, inside a length-delimited
    /// wrapper whose field number names the subtype, and the shared Channel and MemberCount fields
    /// follow at the outer level. Putting the wrapper before the base fields lets Read(ChatMessage)
    /// create the concrete object before it meets field 1 or 2.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessage instance, ProtoBuf.ProtoWriter writer)
    {
        // The `as` tests run in this order. A type derived from ChatMessageUser would pass the
        // first test and then be rejected by the exact-type check inside Write(ChatMessageUser).
        if ((instance as FENVIBEXCloudService.ChatMessageUser) != null)
        {
            // Field 8100 with wire type String encodes its tag as 8100 * 8 + 2 = 64802. That takes
            // three varint bytes because it exceeds 16383.
            ProtoBuf.ProtoWriter.WriteFieldHeader(8100, ProtoBuf.WireType.String, writer);
            // StartSubItem opens a length-prefixed nested message and EndSubItem closes it. Each
            // token must be ended on the same writer before any further outer-level field is
            // written.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write((FENVIBEXCloudService.ChatMessageUser)instance, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else if ((instance as FENVIBEXCloudService.ChatMessageJoin) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8200, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write((FENVIBEXCloudService.ChatMessageJoin)instance, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else if ((instance as FENVIBEXCloudService.ChatMessageLeave) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8300, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write((FENVIBEXCloudService.ChatMessageLeave)instance, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        else if (instance.GetType() != typeof(FENVIBEXCloudService.ChatMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessage), instance.GetType());
        {
            // Channel goes out as field 1 only when non-null, and MemberCount as field 2 only when
            // non-zero. For a ChatMessageUser with Channel "x" and MemberCount 3, the stream is
            // field 8100 holding the user fields, then field 1 with "x", then field 2 with 3.
            string channel = instance.Channel;
            if ((channel != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(channel, writer);
            }
        }
        {
            int memberCount = instance.MemberCount;
            if ((memberCount != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(memberCount, writer);
            }
        }
    }
    /// <summary>
    /// Reads a ChatMessage whose concrete type is given by field 8100, 8200 or 8300. The base type
    /// is never instantiated here. If field 1, 2 or an unknown field arrives while `instance` is
    /// still null, ThrowCannotCreateInstance is raised. A stream holding only base fields and no subtype
    /// header therefore fails rather than yielding an object.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessage Read(FENVIBEXCloudService.ChatMessage instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                // Base fields depend on a wrapper having come earlier in the stream.
                // Write(ChatMessage) puts the wrapper first for each known subtype, so its output
                // for those subtypes reads in one pass.
                case 1:
                    if (instance == null)
                    {
                        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
                        instance = null;
                    }
                    {
                        string channel = reader.ReadString();
                        // A null string leaves Channel unchanged instead of clearing it.
                        if ((channel != null))
                            instance.Channel = channel;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
                        instance = null;
                    }
                    {
                        // A repeated field 2 overwrites MemberCount, so the last value wins.
                        // Because Merge carries the value across, this also holds when a subtype
                        // wrapper arrives after it.
                        instance.MemberCount = reader.ReadInt32();
                        break;
                    }
                // Field 8100 selects ChatMessageUser. If a wrapper for a different subtype came
                // earlier, this later header decides the runtime type of the result.
                case 8100:
                    // A non-null `instance` of the wrong runtime type is replaced by a new
                    // ChatMessageUser. ProtoReader.Merge carries the base values already read
                    // across to it, so Channel and MemberCount set earlier are kept.
                    if (instance != null && (instance as FENVIBEXCloudService.ChatMessageUser) == null)
                    {
                        FENVIBEXCloudService.ChatMessageUser created = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        instance = (FENVIBEXCloudService.ChatMessage)ProtoBuf.ProtoReader.Merge(reader, instance, created);
                    }
                    {
                        FENVIBEXCloudService.ChatMessageUser existing = (FENVIBEXCloudService.ChatMessageUser)instance;
                        // Between StartSubItem and EndSubItem the reader is bounded to the
                        // wrapper's length. Read(ChatMessageUser) therefore stops at the end of
                        // the wrapper and not at the end of the outer message.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // `existing` may still be null here when no instance existed yet.
                        // Read(ChatMessageUser) then creates one, and the result becomes the new
                        // `instance`.
                        instance = Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        break;
                    }
                // Same replacement and merge as for field 8100, here for ChatMessageJoin. Its
                // wrapper carries no fields of its own, so the nested read only fixes the runtime
                // type.
                case 8200:
                    if (instance != null && (instance as FENVIBEXCloudService.ChatMessageJoin) == null)
                    {
                        FENVIBEXCloudService.ChatMessageJoin created = new FENVIBEXCloudService.ChatMessageJoin();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        instance = (FENVIBEXCloudService.ChatMessage)ProtoBuf.ProtoReader.Merge(reader, instance, created);
                    }
                    {
                        FENVIBEXCloudService.ChatMessageJoin existing = (FENVIBEXCloudService.ChatMessageJoin)instance;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        instance = Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        break;
                    }
                // Same handling for ChatMessageLeave, which likewise has no fields of its own.
                case 8300:
                    if (instance != null && (instance as FENVIBEXCloudService.ChatMessageLeave) == null)
                    {
                        FENVIBEXCloudService.ChatMessageLeave created = new FENVIBEXCloudService.ChatMessageLeave();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        instance = (FENVIBEXCloudService.ChatMessage)ProtoBuf.ProtoReader.Merge(reader, instance, created);
                    }
                    {
                        FENVIBEXCloudService.ChatMessageLeave existing = (FENVIBEXCloudService.ChatMessageLeave)instance;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        instance = Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        break;
                    }
                // Once an instance exists, unknown fields are skipped, so extra fields after the
                // wrapper do not stop the read.
                default:
                    if (instance == null)
                    {
                        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
                        instance = null;
                    }
                    reader.SkipField();
                    break;
            }
        // An empty stream also reaches this check with `instance` null and throws, unlike the
        // readers for concrete types, which return a new object. A non-null `instance` passed in
        // by the caller is returned as is.
        if (instance == null)
        {
            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
            instance = null;
        }
        return instance;
    }
    /// <summary>
    /// Writes Username as field 1 and Message as field 2 when non-null, and Rank as field 3 when
    /// non-zero. Because Write(ChatMessage) calls this inside the 8100 wrapper, these numbers need
    /// only be unique within the wrapper and do not clash with the base fields 1 and 2 outside it.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessageUser instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.ChatMessageUser))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessageUser), instance.GetType());
        {
            string username = instance.Username;
            if ((username != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(username, writer);
            }
        }
        {
            string message = instance.Message;
            if ((message != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(message, writer);
            }
        }
        {
            int rank = instance.Rank;
            if ((rank != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
            }
        }
    }
    /// <summary>
    /// Receives the caller's `existing` value, which is null unless a ChatMessageUser was already
    /// present. In the null case the first field creates the object, and an empty wrapper still
    /// yields a new one after the loop.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessageUser Read(FENVIBEXCloudService.ChatMessageUser instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // A null string leaves Username unchanged. The same rule applies to
                        // Message in the next case.
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Username = text;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Message = text;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // Rank is read as a signed int32 with no range check, so any value in the
                        // stream is stored.
                        instance.Rank = reader.ReadInt32();
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.ChatMessageUser();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// ChatMessageJoin has no fields of its own. After the type check nothing is written, so the
    /// 8200 wrapper ends up with length 0.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessageJoin instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.ChatMessageJoin))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessageJoin), instance.GetType());
    }
    /// <summary>
    /// With no known fields, every field inside the wrapper falls to the default branch and is
    /// skipped. The result is the passed-in object or a new one, and it is never null.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessageJoin Read(FENVIBEXCloudService.ChatMessageJoin instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.ChatMessageJoin();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.ChatMessageJoin();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Like ChatMessageJoin, this writes nothing after the type check, which gives an empty 8300
    /// wrapper.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessageLeave instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.ChatMessageLeave))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessageLeave), instance.GetType());
    }
    /// <summary>
    /// Skips every field it meets and returns either the given ChatMessageLeave or a new one, never
    /// null.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessageLeave Read(FENVIBEXCloudService.ChatMessageLeave instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.ChatMessageLeave();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.ChatMessageLeave();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes CharacterId as field 1 only when it differs from Guid.Empty. BclHelpers.WriteGuid
    /// encodes the Guid as a nested message, hence wire type String. Stats goes out as nested field
    /// 2 when non-null, through the GameStats overload of Write between StartSubItem and
    /// EndSubItem.
    /// </summary>
    private static void Write(FENVIBEXCloudService.CharacterStats instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.CharacterStats))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.CharacterStats), instance.GetType());
        {
            System.Guid guid = instance.CharacterId;
            if ((guid != System.Guid.Empty))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.BclHelpers.WriteGuid(guid, writer);
            }
        }
        {
            FENVIBEXCloudService.GameStats stats = instance.Stats;
            if ((stats != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(stats, writer);
                Write(stats, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Field 1 is decoded by BclHelpers.ReadGuid from the nested message WriteGuid produced. An
    /// absent field 1 leaves CharacterId as the new object has it.
    /// </summary>
    private static FENVIBEXCloudService.CharacterStats Read(FENVIBEXCloudService.CharacterStats instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.CharacterStats();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        instance.CharacterId = ProtoBuf.BclHelpers.ReadGuid(reader);
                        break;
                    }
                case 2:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.CharacterStats();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        // Passing the current Stats into the GameStats reader lets a repeated
                        // field 2 merge into the same object instead of replacing it. The property
                        // is assigned only when the reader returns non-null.
                        FENVIBEXCloudService.GameStats existing = instance.Stats;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        FENVIBEXCloudService.GameStats stats = Read(existing, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if ((stats != null))
                            instance.Stats = stats;
                    }
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.CharacterStats();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.CharacterStats();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes the enum as field 1 with a fixed number per member: Info 0, Warning 1, Error 2. The
    /// numbers are set here rather than taken from the enum's underlying values, so the wire format
    /// stays the same if the members are renumbered in C#. A value outside the three members goes
    /// to ThrowEnumException.
    /// </summary>
    private static void Write(FENVIBEXCloudService.DialogModes instance, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        if (instance == FENVIBEXCloudService.DialogModes.Info)
            ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        else if (instance == FENVIBEXCloudService.DialogModes.Warning)
            ProtoBuf.ProtoWriter.WriteInt32(1, writer);
        else if (instance == FENVIBEXCloudService.DialogModes.Error)
            ProtoBuf.ProtoWriter.WriteInt32(2, writer);
        else ProtoBuf.ProtoWriter.ThrowEnumException(writer, instance);
    }
    /// <summary>
    /// Maps wire numbers 0 to 2 back to DialogModes. Any other number throws rather than producing
    /// an undefined enum value. The incoming `instance` is ignored.
    /// </summary>
    private static FENVIBEXCloudService.DialogModes Read(FENVIBEXCloudService.DialogModes instance, ProtoBuf.ProtoReader reader)
    {
        FENVIBEXCloudService.DialogModes mode = default(FENVIBEXCloudService.DialogModes);
        // ReadInt32 reads only the value, so the caller must already have read the field header.
        // This method does not consume the header that Write emits.
        int wireValue = reader.ReadInt32();
        if (((wireValue) == 0))
            mode = FENVIBEXCloudService.DialogModes.Info;
        else if (((wireValue) == 1))
            mode = FENVIBEXCloudService.DialogModes.Warning;
        else if (((wireValue) == 2))
            mode = FENVIBEXCloudService.DialogModes.Error;
        else reader.ThrowEnumException(typeof(FENVIBEXCloudService.DialogModes), wireValue);
        return mode;
    }
    /// <summary>
    /// Writes the four strings as fields 1 to 4, each only when non-null, and then writes Timestamp
    /// as field 5 unconditionally. Unlike the other fields, Timestamp is sent even at its default
    /// value, so output from this writer always contains field 5.
    /// </summary>
    private static void Write(FENVIBEXCloudService.Feedback instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.Feedback))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.Feedback), instance.GetType());
        {
            string username = instance.Username;
            if ((username != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(username, writer);
            }
        }
        {
            string category = instance.Category;
            if ((category != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(category, writer);
            }
        }
        {
            string header = instance.Header;
            if ((header != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(header, writer);
            }
        }
        {
            string message = instance.Message;
            if ((message != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(message, writer);
            }
        }
        {
            System.DateTime timestamp = instance.Timestamp;
            // BclHelpers.WriteDateTime encodes the value as a nested message, which is why the
            // header uses wire type String rather than Variant.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.BclHelpers.WriteDateTime(timestamp, writer);
        }
    }
    /// <summary>
    /// Fields 1 to 4 are assigned only from non-null strings. Field 5 goes through
    /// BclHelpers.ReadDateTime, which reads the nested message that WriteDateTime produced. Any
    /// field may repeat, and the last occurrence wins.
    /// </summary>
    private static FENVIBEXCloudService.Feedback Read(FENVIBEXCloudService.Feedback instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Username = text;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Category = text;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Header = text;
                    }
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Message = text;
                    }
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        instance.Timestamp = ProtoBuf.BclHelpers.ReadDateTime(reader);
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.Feedback();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes Username as field 1 when non-null and Accepted as field 2 only when true. For any
    /// invite with Accepted false, field 2 is left out and a reader finds it missing.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendListInvites.Invite instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendListInvites.Invite))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListInvites.Invite), instance.GetType());
        {
            string username = instance.Username;
            if ((username != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(username, writer);
            }
        }
        {
            bool accepted = instance.Accepted;
            if ((accepted != false))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(accepted, writer);
            }
        }
    }
    /// <summary>
    /// A repeated field 2 overwrites Accepted, so the last value read wins. An input with no fields
    /// comes back as a new Invite object.
    /// </summary>
    private static FENVIBEXCloudService.FriendListInvites.Invite Read(FENVIBEXCloudService.FriendListInvites.Invite instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.FriendListInvites.Invite();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        string text = reader.ReadString();
                        if ((text != null))
                            instance.Username = text;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.FriendListInvites.Invite();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    {
                        instance.Accepted = reader.ReadBoolean();
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        instance = new FENVIBEXCloudService.FriendListInvites.Invite();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    break;
            }
        if (instance == null)
        {
            instance = new FENVIBEXCloudService.FriendListInvites.Invite();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes FriendStatus as fixed numbers 0 to 4, Unknown through Disconnected. Reordering the C# enum
    /// must not change these numbers, or existing peers will misread them. Unnamed values throw.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendStatus instance, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        if (instance == FENVIBEXCloudService.FriendStatus.Unknown)
            ProtoBuf.ProtoWriter.WriteInt32(0, writer);
        else if (instance == FENVIBEXCloudService.FriendStatus.Unaccepted)
            ProtoBuf.ProtoWriter.WriteInt32(1, writer);
        else if (instance == FENVIBEXCloudService.FriendStatus.Accepted)
            ProtoBuf.ProtoWriter.WriteInt32(2, writer);
        else if (instance == FENVIBEXCloudService.FriendStatus.Busy)
            ProtoBuf.ProtoWriter.WriteInt32(3, writer);
        else if (instance == FENVIBEXCloudService.FriendStatus.Disconnected)
            ProtoBuf.ProtoWriter.WriteInt32(4, writer);
        else ProtoBuf.ProtoWriter.ThrowEnumException(writer, instance);
    }
    /// <summary>
    /// Decodes wire numbers 0 to 4 into FriendStatus. Values outside that range throw. The
    /// parameter `instance` is unused.
    /// </summary>
    private static FENVIBEXCloudService.FriendStatus Read(FENVIBEXCloudService.FriendStatus instance, ProtoBuf.ProtoReader reader)
    {
        FENVIBEXCloudService.FriendStatus status = default(FENVIBEXCloudService.FriendStatus);
        // As in the DialogModes reader, only the value is read here, so the caller must have
        // consumed the field header. For wire value 3 the result is Busy. For 5 the final branch
        // calls ThrowEnumException.
        int wireValue = reader.ReadInt32();
        if (((wireValue) == 0))
            status = FENVIBEXCloudService.FriendStatus.Unknown;
        else if (((wireValue) == 1))
            status = FENVIBEXCloudService.FriendStatus.Unaccepted;
        else if (((wireValue) == 2))
            status = FENVIBEXCloudService.FriendStatus.Accepted;
        else if (((wireValue) == 3))
            status = FENVIBEXCloudService.FriendStatus.Busy;
        else if (((wireValue) == 4))
            status = FENVIBEXCloudService.FriendStatus.Disconnected;
        else reader.ThrowEnumException(typeof(FENVIBEXCloudService.FriendStatus), wireValue);
        return status;
    }
}
#pragma warning restore CS1591, CS0612
