/*
 * Converts a set of cloud-service message types to and from the protobuf wire format, as one part
 * of a partial protobuf-net TypeModel. Each message type has a Write that first checks the exact
 * runtime type and then emits its non-default members in field-number order, and a Read that loops
 * over incoming field headers, creates the target object on first use, assigns each known field
 * and skips unknown ones. Nested PlayerStats values are framed by StartSubItem/EndSubItem token
 * pairs, which a writer and a reader must each keep balanced. Two enums are mapped to fixed wire
 * integers, and GetKeyImpl maps a Type to its index in knownTypes.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class ZalmeVex : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a GameStats as up to five tagged fields: four Int32 counters as varints, then an
    /// optional nested PlayerStats message. obj must be non-null, because obj.GetType() on null
    /// throws NullReferenceException before anything is written.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.GameStats obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass instance goes to ThrowUnexpectedSubtype,
        // because this method would silently drop any members the subclass adds.
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.GameStats))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.GameStats), obj.GetType());
        }
        // One local is reused for all four Int32 counters, since each is written and finished
        // before the next is read.
        int val;
        val = obj.GamesWon;
        // Zero counters are omitted, so a reader leaves that property at whatever the new object
        // starts with. Example: GamesWon = 5 emits tag byte 0x08 (field 1 shifted left 3, wire
        // type 0) followed by 0x05, while GamesWon = 0 emits nothing.
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        // Same pattern as field 1, under tag 2; the field numbers here must match the case labels
        // in the Read below, or values land in the wrong property.
        val = obj.GamesLost;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        val = obj.RoundsWon;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        val = obj.RoundsLost;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        // A null PlayerStats is omitted entirely, so on read the property keeps whatever the
        // object already held.
        global::FENVIBEXCloudService.PlayerStats playerStats = obj.PlayerStats;
        if(playerStats != null)
        {
            // The String wire type marks the nested message as length-delimited; for field 5 the
            // tag byte is 0x2A (5 shifted left 3, plus wire type 2).
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            // StartSubItem opens a length-prefixed region and returns a token; the recursive Write
            // fills it, and EndSubItem must receive this same token to close the region and settle
            // its length.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerStats, dest);
            Write(playerStats, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
    }
    /// <summary>
    /// Reads GameStats fields until the current message or sub-item ends. If obj is passed in,
    /// fields are merged into it; if it is null, a new instance is created when the first field
    /// arrives, or at the end if no field arrives.
    /// </summary>
    private static global::FENVIBEXCloudService.GameStats Read(global::FENVIBEXCloudService.GameStats obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the input or of the enclosing sub-item, which
        // ends the loop; positive values are field numbers.
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            // field 1
            case 1: 
                {
                    // The object is created lazily in every case, so a caller-supplied instance is
                    // filled in place; NoteObject registers the new instance with the reader as
                    // soon as it exists.
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.GameStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // If field 1 occurs more than once, each later value overwrites the earlier
                    // one, so the last occurrence wins.
                    obj.GamesWon = source.ReadInt32();
                    break;
                }
            // field 2
            case 2: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.GameStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Same lazy-create-then-assign pattern as field 1, for GamesLost.
                    obj.GamesLost = source.ReadInt32();
                    break;
                }
            // field 3
            case 3: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.GameStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Same pattern for RoundsWon; any field missing from the input keeps its
                    // earlier value.
                    obj.RoundsWon = source.ReadInt32();
                    break;
                }
            // field 4
            case 4: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.GameStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Same pattern for RoundsLost under field 4.
                    obj.RoundsLost = source.ReadInt32();
                    break;
                }
            // field 5
            case 5: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.GameStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // The existing PlayerStats is passed down so that a repeated field 5 merges
                    // into the same nested object instead of replacing it.
                    global::FENVIBEXCloudService.PlayerStats current = obj.PlayerStats;
                    // The token bounds the nested read to the sub-item's length; EndSubItem checks
                    // that the nested Read stopped at that boundary.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::FENVIBEXCloudService.PlayerStats value;
                    value = Read(current, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The nested Read returns a non-null object even for an empty sub-item, so
                    // this assignment stores either the merged existing object or a new one.
                    if(value != null)
                    { obj.PlayerStats = value; }
                    break;
                }
            // Unknown field numbers are consumed with SkipField, so data that carries extra fields
            // still reads; the object is still created first, so the result is never null.
            default: 
            {
                if(obj == null)
                {
                    obj = new global::FENVIBEXCloudService.GameStats();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            }
        }
        // An empty message, with no fields at all, still yields a fresh GameStats and never null.
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.GameStats();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// LobbyGameResult has no serialized members: Write only performs the exact-type check and
    /// emits zero bytes.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.LobbyGameResult obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.LobbyGameResult))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.LobbyGameResult), obj.GetType());
        }
    }
    /// <summary>
    /// Because no field number is mapped, every field present is skipped; the result is the given
    /// instance, or a new empty one.
    /// </summary>
    private static global::FENVIBEXCloudService.LobbyGameResult Read(global::FENVIBEXCloudService.LobbyGameResult obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            default: 
            {
                if(obj == null)
                {
                    obj = new global::FENVIBEXCloudService.LobbyGameResult();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            }
        }
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.LobbyGameResult();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a LobbyPlayer as up to seven fields: three Int32s, a bool, a string, a NetworkQoS
    /// enum and another Int32, each omitted when it holds its default.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.LobbyPlayer obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.LobbyPlayer))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.LobbyPlayer), obj.GetType());
        }
        int val;
        // Number, Team and Character go out as varints under fields 1 to 3 and are skipped when
        // zero, so a reader cannot tell zero from absent.
        val = obj.Number;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        val = obj.Team;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        val = obj.Character;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        bool locked;
        locked = obj.Locked;
        // A bool is written only when true, so false and absent both read back as the object's
        // starting value.
        if (locked)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(locked, dest);
        }
        
        string name = obj.Name;
        // Only null is omitted; an empty string is still written as field 5 with length zero and
        // reads back as empty rather than null.
        if(name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        
        global::FENVIBEXCloudService.NetworkQoS qos;
        qos = obj.NetworkQoS;
        // The enum field is skipped when it equals the enum's zero value, matching the rule used
        // for the integer fields.
        if((qos != default(global::FENVIBEXCloudService.NetworkQoS)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            // Members are mapped by name to fixed wire integers Good = 0, Poor = 1, Bad = 2, so
            // reordering or renumbering the enum declaration does not change the bytes.
            switch (qos) {
                case global::FENVIBEXCloudService.NetworkQoS.Good:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::FENVIBEXCloudService.NetworkQoS.Poor:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::FENVIBEXCloudService.NetworkQoS.Bad:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                
                default:
                    // Any value outside the three named members, such as a cast integer, raises an
                    // error through ThrowEnumException instead of being written.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, qos);
                    break;
            }
        }
        
        // Rank uses field 7 and the same zero-skip rule as the other integer fields.
        val = obj.Rank;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
    }
    /// <summary>
    /// Reads a LobbyPlayer, creating it on the first field when obj is null and assigning fields 1
    /// to 7 as they arrive in any order.
    /// </summary>
    private static global::FENVIBEXCloudService.LobbyPlayer Read(global::FENVIBEXCloudService.LobbyPlayer obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            // field 1
            case 1: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Number = source.ReadInt32();
                    break;
                }
            // field 2
            case 2: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Team = source.ReadInt32();
                    break;
                }
            // field 3
            case 3: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Character = source.ReadInt32();
                    break;
                }
            // field 4
            case 4: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // ReadBoolean turns the varint into a bool for the Locked property.
                    obj.Locked = source.ReadBoolean();
                    break;
                }
            // field 5
            case 5: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    string value;
                    value = source.ReadString();
                    // A null from ReadString leaves the current Name unchanged; a zero-length
                    // string is assigned as empty.
                    if(value != null)
                    { obj.Name = value; }
                    break;
                }
            // field 6
            case 6: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // The raw varint is translated back through the same table the writer uses;
                    // for example raw 1 becomes Poor.
                    int raw = source.ReadInt32();
                    global::FENVIBEXCloudService.NetworkQoS value;
                    switch (raw) {
                        case 0:
                            value = global::FENVIBEXCloudService.NetworkQoS.Good;
                            break;
                        case 1:
                            value = global::FENVIBEXCloudService.NetworkQoS.Poor;
                            break;
                        case 2:
                            value = global::FENVIBEXCloudService.NetworkQoS.Bad;
                            break;
                    default:
                        // Raw values other than 0, 1 or 2 (for example 7) raise an error through
                        // ThrowEnumException.
                        source.ThrowEnumException(typeof(global::FENVIBEXCloudService.NetworkQoS), raw);
                        // C# requires value to be definitely assigned on this path as well before
                        // it is stored below.
                        value = default(global::FENVIBEXCloudService.NetworkQoS);
                        break;
                    }
                    // The mapped enum is stored on every accepted read; a repeated field 6 keeps
                    // only its last value.
                    obj.NetworkQoS = value;
                    break;
                }
            // field 7
            case 7: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.LobbyPlayer();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Rank, field 7, is the last mapped field; higher numbers go to the default
                    // branch and are skipped.
                    obj.Rank = source.ReadInt32();
                    break;
                }
            default: 
            {
                if(obj == null)
                {
                    obj = new global::FENVIBEXCloudService.LobbyPlayer();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            }
        }
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.LobbyPlayer();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a MatchResult: two Int32 team scores, then each PlayerStats in the array as its own
    /// field-3 sub-message.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.MatchResult obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.MatchResult))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.MatchResult), obj.GetType());
        }
        int val;
        // Scores of zero are omitted, as with the other integer fields, so a 0-0 score writes no
        // score bytes.
        val = obj.Team0Score;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        val = obj.Team1Score;
        if (val != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        
        global::FENVIBEXCloudService.PlayerStats[] playerStats;
        playerStats = obj.PlayerStats;
        // A null array writes nothing for field 3; an empty array writes nothing as well, so on
        // read both look the same.
        if(playerStats != null)
        {
            foreach(var stats in playerStats)
            {
                // Null elements are skipped, so the array [a, null, b] reads back as [a, b] with
                // length 2 and shifted indices.
                if(stats != null)
                {
                    // Each element gets its own header, tag byte 0x1A (3 shifted left 3, plus wire
                    // type 2), and its own length-prefixed region, one after another.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stats, dest);
                    Write(stats, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
                
            }
            
        }
        
    }
    /// <summary>
    /// Reads a MatchResult; scores are plain assignments, while field 3 gathers a run of
    /// PlayerStats sub-messages and appends them to any array the object already holds.
    /// </summary>
    private static global::FENVIBEXCloudService.MatchResult Read(global::FENVIBEXCloudService.MatchResult obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            // field 1
            case 1: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.MatchResult();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Team0Score = source.ReadInt32();
                    break;
                }
            // field 2
            case 2: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.MatchResult();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Team1Score = source.ReadInt32();
                    break;
                }
            // field 3
            case 3: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.MatchResult();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // existing holds the array already on the object, which may come from a
                    // caller-supplied instance or from an earlier run of field 3.
                    global::FENVIBEXCloudService.PlayerStats[] existing = obj.PlayerStats, combined;
                    global::System.Collections.Generic.List<global::FENVIBEXCloudService.PlayerStats> list = new global::System.Collections.Generic.List<global::FENVIBEXCloudService.PlayerStats>();
                    // The current field number is saved so that TryReadFieldHeader below only
                    // continues while the next header is also field 3.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken token;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from default, so every list entry is a fresh
                        // PlayerStats rather than a merge into an earlier one.
                        global::FENVIBEXCloudService.PlayerStats item = Read(default(global::FENVIBEXCloudService.PlayerStats), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    int existingLength;
                    // A null existing array counts as length 0, so the first run builds the array
                    // from the list alone.
                    if (existing == null) {
                        existingLength = 0;
                    } else {
                        existingLength = existing.Length;
                    }
                    // fieldNumber is no longer needed as a field number and now holds the offset
                    // at which the new items start.
                    fieldNumber = existingLength;
                    // Example: with 2 existing entries and 3 newly read, combined has length 5;
                    // existing fills indices 0 to 1 and the list fills 2 to 4.
                    combined = new global::FENVIBEXCloudService.PlayerStats[existingLength + list.Count];
                    if (fieldNumber != 0)
                    {
                        // The copy is skipped when nothing exists, because existing may be null in
                        // that case.
                        existing.CopyTo(combined, 0);
                    }
                    list.CopyTo(combined, fieldNumber);
                    if(combined != null) 
                    {
                        // The merged array replaces the property, so earlier readers of the old
                        // array reference do not see the appended items.
                        obj.PlayerStats = combined;
                    }
                    break;
                }
            // Unknown fields are skipped, and the object is still created first so that the method
            // never returns null.
            default: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.MatchResult();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.MatchResult();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a News item as three optional strings followed by a Timestamp that is always written.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.News obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.News))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.News), obj.GetType());
        }
        // Body, Title and ImageUrl each go out only when non-null, under fields 1 to 3 in that
        // order.
        string body = obj.Body;
        if(body != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(body, dest);
        }
        
        string title = obj.Title;
        if(title != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(title, dest);
        }
        
        string imageUrl = obj.ImageUrl;
        if(imageUrl != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(imageUrl, dest);
        }
        
        // Unlike the other members, the timestamp has no default check, so even DateTime's default
        // value produces a field 4.
        System.DateTime timestamp = obj.Timestamp;
        // The String wire type marks field 4 as length-delimited, because BclHelpers writes the
        // DateTime as a nested message rather than as one varint.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(timestamp, dest);
    }
    /// <summary>
    /// Reads a News item; strings are assigned only when non-null, and field 4 is decoded by
    /// BclHelpers into a DateTime.
    /// </summary>
    private static global::FENVIBEXCloudService.News Read(global::FENVIBEXCloudService.News obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            // field 1
            case 1: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.News();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    string value;
                    value = source.ReadString();
                    if(value != null)
                    { obj.Body = value; }
                    break;
                }
            // field 2
            case 2: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.News();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    string value;
                    value = source.ReadString();
                    if(value != null)
                    { obj.Title = value; }
                    break;
                }
            // field 3
            case 3: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.News();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    string value;
                    value = source.ReadString();
                    if(value != null)
                    { obj.ImageUrl = value; }
                    break;
                }
            // field 4
            case 4: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.News();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // ReadDateTime consumes the whole field-4 sub-message, which keeps the outer
                    // loop aligned on the next header.
                    obj.Timestamp = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                    break;
                }
            default: 
            {
                if(obj == null)
                {
                    obj = new global::FENVIBEXCloudService.News();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            }
        }
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.News();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a Notice: an optional Body, a Timestamp that is always written, and a Hidden flag
    /// written only when true.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.Notice obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.Notice))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.Notice), obj.GetType());
        }
        string body = obj.Body;
        if(body != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(body, dest);
        }
        
        // As in News, the timestamp is emitted unconditionally, so every written Notice carries
        // field 2.
        System.DateTime timestamp = obj.Timestamp;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.BclHelpers.WriteDateTime(timestamp, dest);
        bool hidden;
        hidden = obj.Hidden;
        // false is not written, so a Notice read from these bytes only gets Hidden set when it was
        // true.
        if (hidden)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(hidden, dest);
        }
        
    }
    /// <summary>
    /// Reads a Notice, creating it when obj is null and assigning Body, Timestamp and Hidden from
    /// fields 1 to 3.
    /// </summary>
    private static global::FENVIBEXCloudService.Notice Read(global::FENVIBEXCloudService.Notice obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            // field 1
            case 1: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.Notice();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    string value;
                    value = source.ReadString();
                    if(value != null)
                    { obj.Body = value; }
                    break;
                }
            // field 2
            case 2: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.Notice();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // The DateTime sub-message is read whole by BclHelpers before the loop reads
                    // the next header.
                    obj.Timestamp = global::ProtoBuf.BclHelpers.ReadDateTime(source);
                    break;
                }
            // field 3
            case 3: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.Notice();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Hidden is set from the varint, so a later field 3 overwrites an earlier one.
                    obj.Hidden = source.ReadBoolean();
                    break;
                }
            default: 
            {
                if(obj == null)
                {
                    obj = new global::FENVIBEXCloudService.Notice();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            }
        }
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.Notice();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PlayerStats as up to six varint fields: Kills and Deaths as Int32, then four Int64
    /// totals, each skipped when zero.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.PlayerStats obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::FENVIBEXCloudService.PlayerStats))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::FENVIBEXCloudService.PlayerStats), obj.GetType());
        }
        int kills;
        kills = obj.Kills;
        // Example: Kills = 3 and Deaths = 0 produce only field 1; a reader leaves Deaths at its
        // starting value.
        if (kills != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(kills, dest);
        }
        
        int deaths;
        deaths = obj.Deaths;
        if (deaths != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(deaths, dest);
        }
        
        // The damage and healing totals use Int64, so they can exceed the Int32 range, for example
        // 3,000,000,000.
        long damageDone;
        damageDone = obj.DamageDone;
        if (damageDone != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(damageDone, dest);
        }
        
        long damageReceived;
        damageReceived = obj.DamageReceived;
        if (damageReceived != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(damageReceived, dest);
        }
        
        long healingDone;
        healingDone = obj.HealingDone;
        if (healingDone != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(healingDone, dest);
        }
        
        long healingReceived;
        healingReceived = obj.HealingReceived;
        if (healingReceived != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(healingReceived, dest);
        }
        
    }
    /// <summary>
    /// Reads a PlayerStats; obj is non-null when merging into an existing GameStats.PlayerStats and
    /// null for each MatchResult array element.
    /// </summary>
    private static global::FENVIBEXCloudService.PlayerStats Read(global::FENVIBEXCloudService.PlayerStats obj, global::ProtoBuf.ProtoReader source)
    {
        int field;
        while((field = source.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
            // field 1
            case 1: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.PlayerStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Kills = source.ReadInt32();
                    break;
                }
            // field 2
            case 2: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.PlayerStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.Deaths = source.ReadInt32();
                    break;
                }
            // field 3
            case 3: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.PlayerStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Fields 3 to 6 are read as Int64 to match the writer; a field written as
                    // Int64 must not be read back with ReadInt32.
                    obj.DamageDone = source.ReadInt64();
                    break;
                }
            // field 4
            case 4: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.PlayerStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.DamageReceived = source.ReadInt64();
                    break;
                }
            // field 5
            case 5: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.PlayerStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.HealingDone = source.ReadInt64();
                    break;
                }
            // field 6
            case 6: 
                {
                    if(obj == null)
                    {
                        obj = new global::FENVIBEXCloudService.PlayerStats();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.HealingReceived = source.ReadInt64();
                    break;
                }
            // Unknown fields are skipped inside the sub-item; the caller's EndSubItem token stays
            // valid because SkipField consumes the whole field.
            default: 
            {
                if(obj == null)
                {
                    obj = new global::FENVIBEXCloudService.PlayerStats();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.SkipField();
                break;
            }
            }
        }
        if(obj == null) 
        { 
            obj = new global::FENVIBEXCloudService.PlayerStats();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes an AccountMatchmakingStatus used as a standalone value, so it is wrapped in its own
    /// field-1 header.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.AccountMatchmakingStatus val, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // NotInMatchmakingPool to Reconnect map to 0 to 4. These numbers are the wire contract, independent of
        // the enum's declared values.
        switch (val) {
            case global::FENVIBEXCloudService.AccountMatchmakingStatus.NotInMatchmakingPool:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::FENVIBEXCloudService.AccountMatchmakingStatus.Queue:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueSoloAuto:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::FENVIBEXCloudService.AccountMatchmakingStatus.QueueGroupAuto:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case global::FENVIBEXCloudService.AccountMatchmakingStatus.Reconnect:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
                break;
        }
    }
    /// <summary>
    /// Reads an AccountMatchmakingStatus as one Int32 from the reader's current position; the
    /// incoming val is not used and is replaced by the mapped value.
    /// </summary>
    private static global::FENVIBEXCloudService.AccountMatchmakingStatus Read(global::FENVIBEXCloudService.AccountMatchmakingStatus val, global::ProtoBuf.ProtoReader source)
    {int raw = source.ReadInt32();
        // val is reset to the enum's zero value first, so the method has a value to return on
        // every path.
        val = default(global::FENVIBEXCloudService.AccountMatchmakingStatus);
        switch (raw) {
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
            // A raw value outside 0 to 4, for example 9, raises an error through
            // ThrowEnumException.
            source.ThrowEnumException(typeof(global::FENVIBEXCloudService.AccountMatchmakingStatus), raw);
            break;
        }
        // Example: raw 2 returns QueueSoloAuto and raw 4 returns Reconnect.
        return val;
    }
    /// <summary>
    /// Writes a standalone NetworkQoS under field 1, using the same Good = 0, Poor = 1, Bad = 2
    /// table as the inline LobbyPlayer field.
    /// </summary>
    private static void Write(global::FENVIBEXCloudService.NetworkQoS val, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (val) {
            case global::FENVIBEXCloudService.NetworkQoS.Good:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::FENVIBEXCloudService.NetworkQoS.Poor:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::FENVIBEXCloudService.NetworkQoS.Bad:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            
            default:
                // Values outside the three members raise an error through ThrowEnumException, as
                // in the inline field.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
                break;
        }
    }
    /// <summary>
    /// Reads a standalone NetworkQoS; the passed val is ignored and replaced by the value mapped
    /// from the raw Int32.
    /// </summary>
    private static global::FENVIBEXCloudService.NetworkQoS Read(global::FENVIBEXCloudService.NetworkQoS val, global::ProtoBuf.ProtoReader source)
    {int raw = source.ReadInt32();
        // The zero default keeps val assigned on the error path before the switch.
        val = default(global::FENVIBEXCloudService.NetworkQoS);
        switch (raw) {
            case 0:
                val = global::FENVIBEXCloudService.NetworkQoS.Good;
                break;
            case 1:
                val = global::FENVIBEXCloudService.NetworkQoS.Poor;
                break;
            case 2:
                val = global::FENVIBEXCloudService.NetworkQoS.Bad;
                break;
        default:
            // Raw values other than 0, 1 or 2 raise an error through ThrowEnumException.
            source.ThrowEnumException(typeof(global::FENVIBEXCloudService.NetworkQoS), raw);
            break;
        }
        return val;
    }
    /// <remarks>Returns -1 if this type is not recognised, otherwise the index</remarks>
    protected override int GetKeyImpl(global::System.Type type)
    {
        // Looks the type up in the knownTypes dictionary and returns its stored index on a match.
        if(knownTypes.TryGetValue(type, out int value)) {return value;}
        return -1;
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
