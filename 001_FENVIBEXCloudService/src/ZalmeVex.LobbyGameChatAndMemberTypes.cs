#pragma warning disable CS1591, CS0612
public sealed partial class ZalmeVex : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a LobbyGameRunning. The exact-type check makes a derived instance throw instead of
    /// being written with its extra data dropped.
    /// </summary>
    private static void Write(FENVIBEXCloudService.LobbyGameRunning a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.LobbyGameRunning))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.LobbyGameRunning), a.GetType());
        {
            // A null PublicEndPoint is simply omitted. On read the property then keeps whatever
            // the instance already held.
            string s = a.PublicEndPoint;
            if ((s != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(s, b);
            }
        }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or
    /// sub-item. The instance is created lazily, so an empty message still returns a new, default
    /// LobbyGameRunning.
    /// </summary>
    private static FENVIBEXCloudService.LobbyGameRunning Read(FENVIBEXCloudService.LobbyGameRunning a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyGameRunning _newobj = new FENVIBEXCloudService.LobbyGameRunning();
                        // NoteObject registers the new instance with the reader before any field
                        // is stored into it. It must come right after construction.
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        // A null string is never assigned, so an existing value on a reused
                        // instance survives.
                        if ((_val != null))
                            a.PublicEndPoint = _val;
                    }
                    break;
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyGameRunning _newobj = new FENVIBEXCloudService.LobbyGameRunning();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    // Unknown field numbers are skipped. Newer senders can add fields without
                    // breaking this reader.
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.LobbyGameRunning _newobj = new FENVIBEXCloudService.LobbyGameRunning();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    private static void Write(FENVIBEXCloudService.LobbyReadyCheck a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.LobbyReadyCheck))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.LobbyReadyCheck), a.GetType());
        {
            bool key = a.Ready;
            // Default values are omitted to keep the message compact: false for Ready here, 0 for
            // Timer below. The reader leaves such fields at their current value. A message with
            // Ready false and Timer 0 is therefore zero bytes long.
            if ((key != false))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(key, b);
            }
        }
        {
            int timer = a.Timer;
            if ((timer != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(timer, b);
            }
        }
    }
    /// <summary>
    /// Reads a LobbyReadyCheck. Absent fields keep their prior or default values, matching the
    /// writer's habit of omitting false and 0.
    /// </summary>
    private static FENVIBEXCloudService.LobbyReadyCheck Read(FENVIBEXCloudService.LobbyReadyCheck a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyReadyCheck _newobj = new FENVIBEXCloudService.LobbyReadyCheck();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        bool key = b.ReadBoolean();
                        a.Ready = key;
                        break;
                    }
                case 2:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyReadyCheck _newobj = new FENVIBEXCloudService.LobbyReadyCheck();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        int timer = b.ReadInt32();
                        a.Timer = timer;
                        break;
                    }
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyReadyCheck _newobj = new FENVIBEXCloudService.LobbyReadyCheck();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.LobbyReadyCheck _newobj = new FENVIBEXCloudService.LobbyReadyCheck();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// Writes final team scores. A score of 0 is not sent. Negative scores are legal Int32 values,
    /// but they are encoded as ten-byte varints.
    /// </summary>
    private static void Write(FENVIBEXCloudService.LobbyGameDone a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.LobbyGameDone))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.LobbyGameDone), a.GetType());
        {
            int team0Score = a.Team0Score;
            if ((team0Score != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(team0Score, b);
            }
        }
        {
            int team1Score = a.Team1Score;
            if ((team1Score != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(team1Score, b);
            }
        }
    }
    /// <summary>
    /// Reads a LobbyGameDone. A score missing from the stream stays at its existing or default
    /// value, which is 0 for a fresh object.
    /// </summary>
    private static FENVIBEXCloudService.LobbyGameDone Read(FENVIBEXCloudService.LobbyGameDone a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyGameDone _newobj = new FENVIBEXCloudService.LobbyGameDone();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    a.Team0Score = b.ReadInt32();
                    break;
                case 2:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyGameDone _newobj = new FENVIBEXCloudService.LobbyGameDone();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    a.Team1Score = b.ReadInt32();
                    break;
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.LobbyGameDone _newobj = new FENVIBEXCloudService.LobbyGameDone();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.LobbyGameDone _newobj = new FENVIBEXCloudService.LobbyGameDone();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// Writes a ChatMessage together with its subtype. Exactly one of the three known subtypes, or
    /// the base type itself, is accepted.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessage a, ProtoBuf.ProtoWriter b)
    {
        // The subtype is written first, as a nested message under field 8100, 8200 or 8300, and
        // the base fields 1 and 2 follow it. This order is needed by Read(ChatMessage): that
        // reader cannot create a bare ChatMessage, so the subtype must be known before any base
        // field arrives. Emitting Channel or MemberCount ahead of the subtype header would make a
        // fresh read throw.
        if (((object)(((object)(a)) as FENVIBEXCloudService.ChatMessageUser)) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8100, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
            Write((FENVIBEXCloudService.ChatMessageUser)((object)(a)), b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        else if (((object)(((object)(a)) as FENVIBEXCloudService.ChatMessageJoin)) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8200, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
            Write((FENVIBEXCloudService.ChatMessageJoin)((object)(a)), b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        else if (((object)(((object)(a)) as FENVIBEXCloudService.ChatMessageLeave)) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8300, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, b);
            Write((FENVIBEXCloudService.ChatMessageLeave)((object)(a)), b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        else if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.ChatMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessage), a.GetType());
        {
            string s = a.Channel;
            if ((s != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(s, b);
            }
        }
        {
            int memberCount = a.MemberCount;
            if ((memberCount != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(memberCount, b);
            }
        }
    }
    /// <summary>
    /// Reads a ChatMessage whose concrete type is given by field 8100, 8200 or 8300. The base type
    /// is never instantiated here. If field 1, 2 or an unknown field arrives while `a` is still
    /// null, ThrowCannotCreateInstance is raised. A stream holding only base fields and no subtype
    /// header therefore fails rather than yielding an object.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessage Read(FENVIBEXCloudService.ChatMessage a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
                        a = null;
                    }
                    {
                        string s = b.ReadString();
                        if ((s != null))
                            a.Channel = s;
                    }
                    break;
                case 2:
                    if (((object)(a)) == null)
                    {
                        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
                        a = null;
                    }
                    {
                        int memberCount = b.ReadInt32();
                        a.MemberCount = memberCount;
                        break;
                    }
                case 8100:
                    // A non-null `a` of the wrong runtime type is replaced by a new
                    // ChatMessageUser. ProtoReader.Merge carries the base values already read
                    // across to it, so Channel and MemberCount set earlier are kept.
                    if (((object)(a)) != null && ((object)(((object)(a)) as FENVIBEXCloudService.ChatMessageUser)) == null)
                    {
                        ProtoBuf.ProtoReader _prev = b;
                        FENVIBEXCloudService.ChatMessage _oldobj = a;
                        FENVIBEXCloudService.ChatMessageUser _newobj = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = (FENVIBEXCloudService.ChatMessage)ProtoBuf.ProtoReader.Merge(_prev, _oldobj, _newobj);
                    }
                    {
                        FENVIBEXCloudService.ChatMessageUser _oldobj = ((FENVIBEXCloudService.ChatMessageUser)(a));
                        ProtoBuf.SubItemToken _token = ProtoBuf.ProtoReader.StartSubItem(b);
                        // `_oldobj` may still be null here when no instance existed yet.
                        // Read(ChatMessageUser) then creates one, and the result becomes the new
                        // `a`.
                        FENVIBEXCloudService.ChatMessageUser _newobj = Read(_oldobj, b);
                        ProtoBuf.ProtoReader.EndSubItem(_token, b);
                        a = (FENVIBEXCloudService.ChatMessage)_newobj;
                        break;
                    }
                case 8200:
                    // Same subtype switch as for 8100, but to ChatMessageJoin. If more than one
                    // subtype header appears, the last one decides the runtime type.
                    if (((object)(a)) != null && ((object)(((object)(a)) as FENVIBEXCloudService.ChatMessageJoin)) == null)
                    {
                        ProtoBuf.ProtoReader _prev = b;
                        FENVIBEXCloudService.ChatMessage _oldobj = a;
                        FENVIBEXCloudService.ChatMessageJoin _newobj = new FENVIBEXCloudService.ChatMessageJoin();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = (FENVIBEXCloudService.ChatMessage)ProtoBuf.ProtoReader.Merge(_prev, _oldobj, _newobj);
                    }
                    {
                        FENVIBEXCloudService.ChatMessageJoin _oldobj = ((FENVIBEXCloudService.ChatMessageJoin)(a));
                        ProtoBuf.SubItemToken _token = ProtoBuf.ProtoReader.StartSubItem(b);
                        FENVIBEXCloudService.ChatMessageJoin _newobj = Read(_oldobj, b);
                        ProtoBuf.ProtoReader.EndSubItem(_token, b);
                        a = (FENVIBEXCloudService.ChatMessage)_newobj;
                        break;
                    }
                case 8300:
                    // Same subtype switch as for 8100, but to ChatMessageLeave.
                    if (((object)(a)) != null && ((object)(((object)(a)) as FENVIBEXCloudService.ChatMessageLeave)) == null)
                    {
                        ProtoBuf.ProtoReader _prev = b;
                        FENVIBEXCloudService.ChatMessage _oldobj = a;
                        FENVIBEXCloudService.ChatMessageLeave _newobj = new FENVIBEXCloudService.ChatMessageLeave();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = (FENVIBEXCloudService.ChatMessage)ProtoBuf.ProtoReader.Merge(_prev, _oldobj, _newobj);
                    }
                    {
                        FENVIBEXCloudService.ChatMessageLeave _oldobj = ((FENVIBEXCloudService.ChatMessageLeave)(a));
                        ProtoBuf.SubItemToken _token = ProtoBuf.ProtoReader.StartSubItem(b);
                        FENVIBEXCloudService.ChatMessageLeave _newobj = Read(_oldobj, b);
                        ProtoBuf.ProtoReader.EndSubItem(_token, b);
                        a = (FENVIBEXCloudService.ChatMessage)_newobj;
                        break;
                    }
                default:
                    if (((object)(a)) == null)
                    {
                        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
                        a = null;
                    }
                    b.SkipField();
                    break;
            }
        // An empty stream or one with no fields also ends here. For this type it throws instead of
        // returning a default instance.
        if (((object)(a)) == null)
        {
            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(FENVIBEXCloudService.ChatMessage));
            a = null;
        }
        return a;
    }
    /// <summary>
    /// Writes the ChatMessageUser-specific fields only. This runs inside the 8100 sub-item opened
    /// by Write(ChatMessage), and the base fields are written by the caller after this sub-item
    /// ends.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessageUser a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.ChatMessageUser))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessageUser), a.GetType());
        {
            string username = a.Username;
            if ((username != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(username, b);
            }
        }
        {
            string message = a.Message;
            if ((message != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(message, b);
            }
        }
        {
            int rank = a.Rank;
            // Rank 0 is omitted. A reader cannot tell rank 0 apart from an absent rank.
            if ((rank != 0))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(rank, b);
            }
        }
    }
    /// <summary>
    /// Reads the fields inside the 8100 sub-item. Creating ChatMessageUser here is allowed, unlike
    /// the abstract-like base.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessageUser Read(FENVIBEXCloudService.ChatMessageUser a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.ChatMessageUser _newobj = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Username = _val;
                    }
                    break;
                case 2:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.ChatMessageUser _newobj = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Message = _val;
                    }
                    break;
                case 3:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.ChatMessageUser _newobj = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        int rank = b.ReadInt32();
                        a.Rank = rank;
                        break;
                    }
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.ChatMessageUser _newobj = new FENVIBEXCloudService.ChatMessageUser();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.ChatMessageUser _newobj = new FENVIBEXCloudService.ChatMessageUser();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// ChatMessageJoin has no fields of its own. Its sub-item is empty, and the 8200 header alone
    /// marks the subtype.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessageJoin a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.ChatMessageJoin))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessageJoin), a.GetType());
    }
    /// <summary>
    /// Every field inside the 8200 sub-item is skipped. An empty sub-item still produces an
    /// instance.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessageJoin Read(FENVIBEXCloudService.ChatMessageJoin a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.ChatMessageJoin _newobj = new FENVIBEXCloudService.ChatMessageJoin();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.ChatMessageJoin _newobj = new FENVIBEXCloudService.ChatMessageJoin();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// ChatMessageLeave carries no fields of its own. The 8300 header alone carries the meaning.
    /// </summary>
    private static void Write(FENVIBEXCloudService.ChatMessageLeave a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.ChatMessageLeave))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.ChatMessageLeave), a.GetType());
    }
    /// <summary>
    /// As with Join, all nested fields are skipped and an instance is always returned.
    /// </summary>
    private static FENVIBEXCloudService.ChatMessageLeave Read(FENVIBEXCloudService.ChatMessageLeave a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.ChatMessageLeave _newobj = new FENVIBEXCloudService.ChatMessageLeave();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.ChatMessageLeave _newobj = new FENVIBEXCloudService.ChatMessageLeave();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// Writes a CharacterStats. Guid.Empty is treated as the unset default and omitted.
    /// </summary>
    private static void Write(FENVIBEXCloudService.CharacterStats a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.CharacterStats))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.CharacterStats), a.GetType());
        {
            System.Guid guid = a.CharacterId;
            if ((guid != ((System.Guid)(System.Guid.Empty))))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // BclHelpers encodes the Guid as a nested message rather than as raw bytes. That
                // is why WireType.String is used for this field.
                ProtoBuf.BclHelpers.WriteGuid(guid, b);
            }
        }
        {
            FENVIBEXCloudService.GameStats val = a.Stats;
            if ((val != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                // The Stats value is passed to StartSubItem and serialized by Write(GameStats)
                // inside that length-delimited scope. A null Stats is omitted entirely.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, b);
                Write(val, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
    }
    /// <summary>
    /// Reads a CharacterStats. Repeated field 2 occurrences merge into the same GameStats instance
    /// rather than replacing it.
    /// </summary>
    private static FENVIBEXCloudService.CharacterStats Read(FENVIBEXCloudService.CharacterStats a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.CharacterStats _newobj = new FENVIBEXCloudService.CharacterStats();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        System.Guid guid = ProtoBuf.BclHelpers.ReadGuid(b);
                        a.CharacterId = guid;
                        break;
                    }
                case 2:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.CharacterStats _newobj = new FENVIBEXCloudService.CharacterStats();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        // The existing Stats is handed to Read(GameStats), so it is updated in
                        // place when present.
                        FENVIBEXCloudService.GameStats _oldobj = a.Stats;
                        ProtoBuf.SubItemToken _token = ProtoBuf.ProtoReader.StartSubItem(b);
                        FENVIBEXCloudService.GameStats _newobj = Read(_oldobj, b);
                        ProtoBuf.ProtoReader.EndSubItem(_token, b);
                        FENVIBEXCloudService.GameStats val = (FENVIBEXCloudService.GameStats)_newobj;
                        // A null result never clears a Stats value that is already set.
                        if ((val != null))
                            a.Stats = val;
                    }
                    break;
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.CharacterStats _newobj = new FENVIBEXCloudService.CharacterStats();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.CharacterStats _newobj = new FENVIBEXCloudService.CharacterStats();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// Writes the DialogModes enum as its fixed wire number, 0 to 2. The mapping is explicit, so
    /// renumbering the C# enum does not change the wire format. Any value outside the three named
    /// members throws.
    /// </summary>
    private static void Write(FENVIBEXCloudService.DialogModes a, ProtoBuf.ProtoWriter b)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        if (((((FENVIBEXCloudService.DialogModes)(a)) == FENVIBEXCloudService.DialogModes.Info)))
            ProtoBuf.ProtoWriter.WriteInt32(0, b);
        else if (((((FENVIBEXCloudService.DialogModes)(a)) == FENVIBEXCloudService.DialogModes.Warning)))
            ProtoBuf.ProtoWriter.WriteInt32(1, b);
        else if (((((FENVIBEXCloudService.DialogModes)(a)) == FENVIBEXCloudService.DialogModes.Error)))
            ProtoBuf.ProtoWriter.WriteInt32(2, b);
        else ProtoBuf.ProtoWriter.ThrowEnumException(b, ((FENVIBEXCloudService.DialogModes)(a)));
    }
    /// <summary>
    /// Maps wire numbers 0 to 2 back to DialogModes. Any other number throws rather than producing
    /// an undefined enum value. The incoming `a` is ignored.
    /// </summary>
    private static FENVIBEXCloudService.DialogModes Read(FENVIBEXCloudService.DialogModes a, ProtoBuf.ProtoReader b)
    {
        FENVIBEXCloudService.DialogModes val = default(FENVIBEXCloudService.DialogModes);
        int num = b.ReadInt32();
        if (((num) == 0))
            val = FENVIBEXCloudService.DialogModes.Info;
        else if (((num) == 1))
            val = FENVIBEXCloudService.DialogModes.Warning;
        else if (((num) == 2))
            val = FENVIBEXCloudService.DialogModes.Error;
        else b.ThrowEnumException(typeof(FENVIBEXCloudService.DialogModes), num);
        return val;
    }
    /// <summary>
    /// Writes Feedback. The four strings are skipped when null, but Timestamp is always written,
    /// even for default(DateTime).
    /// </summary>
    private static void Write(FENVIBEXCloudService.Feedback a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.Feedback))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.Feedback), a.GetType());
        {
            string username = a.Username;
            if ((username != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(username, b);
            }
        }
        {
            string category = a.Category;
            if ((category != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(category, b);
            }
        }
        {
            string header = a.Header;
            if ((header != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(header, b);
            }
        }
        {
            string message = a.Message;
            if ((message != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(message, b);
            }
        }
        {
            System.DateTime timestamp = a.Timestamp;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
            // BclHelpers stores the DateTime as a nested message, so the wire type is String.
            ProtoBuf.BclHelpers.WriteDateTime(timestamp, b);
        }
    }
    /// <summary>
    /// Reads Feedback. A stream without field 5 leaves Timestamp unchanged.
    /// </summary>
    private static FENVIBEXCloudService.Feedback Read(FENVIBEXCloudService.Feedback a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Username = _val;
                    }
                    break;
                case 2:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Category = _val;
                    }
                    break;
                case 3:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Header = _val;
                    }
                    break;
                case 4:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Message = _val;
                    }
                    break;
                case 5:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        System.DateTime timestamp = ProtoBuf.BclHelpers.ReadDateTime(b);
                        a.Timestamp = timestamp;
                        break;
                    }
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.Feedback _newobj = new FENVIBEXCloudService.Feedback();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// Writes one friend-list invite. A null Username and a false Accepted are not emitted.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendListInvites.Invite a, ProtoBuf.ProtoWriter b)
    {
        if (((object)(a.GetType())) != typeof(FENVIBEXCloudService.FriendListInvites.Invite))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListInvites.Invite), a.GetType());
        {
            string username = a.Username;
            if ((username != null))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(username, b);
            }
        }
        {
            bool accepted = a.Accepted;
            if ((accepted != false))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(accepted, b);
            }
        }
    }
    /// <summary>
    /// Reads an invite. A missing Accepted field leaves the value at false on a fresh instance.
    /// </summary>
    private static FENVIBEXCloudService.FriendListInvites.Invite Read(FENVIBEXCloudService.FriendListInvites.Invite a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.FriendListInvites.Invite _newobj = new FENVIBEXCloudService.FriendListInvites.Invite();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        string _val = b.ReadString();
                        if ((_val != null))
                            a.Username = _val;
                    }
                    break;
                case 2:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.FriendListInvites.Invite _newobj = new FENVIBEXCloudService.FriendListInvites.Invite();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    {
                        bool accepted = b.ReadBoolean();
                        a.Accepted = accepted;
                        break;
                    }
                default:
                    if (((object)(a)) == null)
                    {
                        FENVIBEXCloudService.FriendListInvites.Invite _newobj = new FENVIBEXCloudService.FriendListInvites.Invite();
                        ProtoBuf.ProtoReader.NoteObject(_newobj, b);
                        a = _newobj;
                    }
                    b.SkipField();
                    break;
            }
        if (((object)(a)) == null)
        {
            FENVIBEXCloudService.FriendListInvites.Invite _newobj = new FENVIBEXCloudService.FriendListInvites.Invite();
            ProtoBuf.ProtoReader.NoteObject(_newobj, b);
            a = _newobj;
        }
        return a;
    }
    /// <summary>
    /// Writes FriendStatus as fixed numbers 0 to 4, Unknown through Disconnected. Reordering the C# enum
    /// must not change these numbers, or existing peers will misread them. Unnamed values throw.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendStatus a, ProtoBuf.ProtoWriter b)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        if (((((FENVIBEXCloudService.FriendStatus)(a)) == FENVIBEXCloudService.FriendStatus.Unknown)))
            ProtoBuf.ProtoWriter.WriteInt32(0, b);
        else if (((((FENVIBEXCloudService.FriendStatus)(a)) == FENVIBEXCloudService.FriendStatus.Unaccepted)))
            ProtoBuf.ProtoWriter.WriteInt32(1, b);
        else if (((((FENVIBEXCloudService.FriendStatus)(a)) == FENVIBEXCloudService.FriendStatus.Accepted)))
            ProtoBuf.ProtoWriter.WriteInt32(2, b);
        else if (((((FENVIBEXCloudService.FriendStatus)(a)) == FENVIBEXCloudService.FriendStatus.Busy)))
            ProtoBuf.ProtoWriter.WriteInt32(3, b);
        else if (((((FENVIBEXCloudService.FriendStatus)(a)) == FENVIBEXCloudService.FriendStatus.Disconnected)))
            ProtoBuf.ProtoWriter.WriteInt32(4, b);
        else ProtoBuf.ProtoWriter.ThrowEnumException(b, ((FENVIBEXCloudService.FriendStatus)(a)));
    }
    /// <summary>
    /// Decodes wire numbers 0 to 4 into FriendStatus. Values outside that range throw. The
    /// parameter `a` is unused.
    /// </summary>
    private static FENVIBEXCloudService.FriendStatus Read(FENVIBEXCloudService.FriendStatus a, ProtoBuf.ProtoReader b)
    {
        FENVIBEXCloudService.FriendStatus val = default(FENVIBEXCloudService.FriendStatus);
        int num = b.ReadInt32();
        if (((num) == 0))
            val = FENVIBEXCloudService.FriendStatus.Unknown;
        else if (((num) == 1))
            val = FENVIBEXCloudService.FriendStatus.Unaccepted;
        else if (((num) == 2))
            val = FENVIBEXCloudService.FriendStatus.Accepted;
        else if (((num) == 3))
            val = FENVIBEXCloudService.FriendStatus.Busy;
        else if (((num) == 4))
            val = FENVIBEXCloudService.FriendStatus.Disconnected;
        else b.ThrowEnumException(typeof(FENVIBEXCloudService.FriendStatus), num);
        return val;
    }
}
#pragma warning restore CS1591, CS0612
