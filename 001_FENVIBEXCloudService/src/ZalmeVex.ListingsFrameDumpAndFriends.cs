/*
 * Converts a set of service message types, among them listings, feedback, statistics, frame dumps,
 * logout and friend-list messages, to and from the protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each Write emits a member only when it is non-null
 * or non-zero, under a fixed field number and wire type, and hands nested messages to the matching
 * overload inside a StartSubItem/EndSubItem pair. Each Read loops over field headers until the
 * reader reports 0, creates the instance when first needed, skips unknown fields, and appends
 * repeated fields to what the instance already holds. The reader or writer passed in is the only
 * state the methods share.
 */
#pragma warning disable CS1591, CS0612, NU1701
using System;



public sealed partial class ZalmeVex : ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Fills the given listing, or a new one when null is passed, from the current message. Field 1
    /// holds repeated News sub-messages and every other field is skipped. An empty message still
    /// yields a new listing, so the result is never null.
    /// </summary>
    private static FENVIBEXCloudService.NewsListing Read(FENVIBEXCloudService.NewsListing instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop; inside
        // a nested read that end is the length limit set by the enclosing StartSubItem.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // Any field other than 1 falls through the empty branch to the skip below, so
            // unrecognised fields are consumed and discarded rather than misread.
            if (fieldNumber != 1) { }
            else {
                // The instance is created lazily on the first field so that a caller-supplied
                // object is filled in place; NoteObject registers the new object with the reader
                // before any nested element is read.
                if (instance == null) {
                    instance = new FENVIBEXCloudService.NewsListing();
                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                }
                // optimized field read-append
                FENVIBEXCloudService.News[] existing = instance.News,
                    combined = existing;
                System.Collections.Generic.List<FENVIBEXCloudService.News> list;
                list = new System.Collections.Generic.List<FENVIBEXCloudService.News>();
                // The field number is remembered so that TryReadFieldHeader only consumes the next
                // header when it repeats this same field. Example: headers 1, 1, 1, 2 give three
                // items here, and field 2 is then handled by the outer while loop.
                int field = reader.FieldNumber;
                do {
                    FENVIBEXCloudService.News item;
                    // Each element is length-prefixed; StartSubItem limits the nested read to that
                    // length, and EndSubItem must follow to move past it and restore the outer
                    // limit, so the pair has to stay balanced.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null asks the News overload for a fresh element instead of reading
                    // into an earlier one.
                    item = Read((FENVIBEXCloudService.News)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Elements keep the order in which they arrive on the wire.
                    list.Add(item);
                } while (reader.TryReadFieldHeader(field));
                // Items from this run are appended after any News already on the object, so a
                // field split across several runs in one message, or a merge into an existing
                // listing, keeps every element. Example: 2 existing plus 3 read gives a new array
                // of 5, the old ones at indices 0 to 1 and the new ones at 2 to 4.
                // The variable is reused here as the count of existing elements; the field number
                // it held is no longer needed once the run has been read.
                field = null == existing ? 0 : existing.Length;
                combined = new FENVIBEXCloudService.News[field + list.Count];
                if (field != 0) existing.CopyTo(combined, 0);
                list.CopyTo(combined, field);
                if (combined != null) instance.News = combined;
                // continue skips the lazy creation and SkipField below, which would otherwise try
                // to consume a field that has already been read.
                continue;
            }
            if (instance == null) {
                instance = new FENVIBEXCloudService.NewsListing();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
            // SkipField consumes the body of the unrecognised field according to its wire type,
            // leaving the reader on the next header.
            reader.SkipField();
        }
        // Reached when the message had no fields at all; the caller still receives a registered
        // listing in its default state.
        if (instance == null) {
                instance = new FENVIBEXCloudService.NewsListing();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Emits each non-null Notice as its own field-1 sub-message, so a null entry disappears from
    /// the wire: three entries with the middle one null are read back as two.
    /// </summary>
    private static void Write(FENVIBEXCloudService.NoticeListing instance, ProtoBuf.ProtoWriter writer) {
        // Only the exact NoticeListing type is accepted; an instance of a derived type throws
        // through ThrowUnexpectedSubtype instead of being written as its base.
        if (instance.GetType() != typeof(FENVIBEXCloudService.NoticeListing)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.NoticeListing), instance.GetType());
        FENVIBEXCloudService.Notice[] range = instance.Notices;
        // A null array and an empty array both write no bytes, so the two cannot be told apart on
        // the wire.
        if (null != range) {
            for (int i = 0; i < range.Length; ++i)
            {
                FENVIBEXCloudService.Notice obj = range[i];
                if (null == obj) continue;
                // WireType.String marks a length-delimited field; StartSubItem and EndSubItem
                // bracket the element so its length prefix matches the bytes the Notice overload
                // of Write produces.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
                Write(obj, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Same scheme as the NewsListing reader: runs of field-1 Notice sub-messages are appended
    /// after any Notices already present, other fields are skipped, and a listing is always
    /// returned.
    /// </summary>
    private static FENVIBEXCloudService.NoticeListing Read(FENVIBEXCloudService.NoticeListing instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) { }
            else {
                if (instance == null) {
                    instance = new FENVIBEXCloudService.NoticeListing();
                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                }
                // optimized field read-append
                FENVIBEXCloudService.Notice[] existing = instance.Notices,
                    combined = existing;
                System.Collections.Generic.List<FENVIBEXCloudService.Notice> list;
                list = new System.Collections.Generic.List<FENVIBEXCloudService.Notice>();
                int field = reader.FieldNumber;
                do {
                    FENVIBEXCloudService.Notice item;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    item = Read((FENVIBEXCloudService.Notice)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(field));
                // As in the News reader, the variable now holds the count of existing Notices: 1
                // existing plus 2 read gives an array of 3.
                field = null == existing ? 0 : existing.Length;
                combined = new FENVIBEXCloudService.Notice[field + list.Count];
                if (field != 0) existing.CopyTo(combined, 0);
                list.CopyTo(combined, field);
                if (combined != null) instance.Notices = combined;
                continue;
            }
            if (instance == null) {
                instance = new FENVIBEXCloudService.NoticeListing();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.NoticeListing();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Writes the single Feedback member as a field-1 sub-message; a null Feedback produces an
    /// empty message.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FeedbackSubmit instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FeedbackSubmit)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FeedbackSubmit), instance.GetType());
        FENVIBEXCloudService.Feedback obj = instance.Feedback;
        if (null != obj) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
            Write(obj, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads field 1 into the Feedback member and skips every other field; an empty message gives a
    /// new FeedbackSubmit.
    /// </summary>
    private static FENVIBEXCloudService.FeedbackSubmit Read(FENVIBEXCloudService.FeedbackSubmit instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) { }
            else {
                if (instance == null) {
                    instance = new FENVIBEXCloudService.FeedbackSubmit();
                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                }
                // The current Feedback is handed over rather than null, so a second field-1
                // occurrence can be read into the object already held instead of starting a new
                // one.
                FENVIBEXCloudService.Feedback feedback = instance.Feedback;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                feedback = Read(feedback, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // Only a non-null result replaces the member; otherwise the previous Feedback
                // stays in place.
                if (feedback != null) instance.Feedback = feedback;
                continue;
            }
            if (instance == null) {
                instance = new FENVIBEXCloudService.FeedbackSubmit();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FeedbackSubmit();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Both counts use default-value omission: a zero count writes no bytes and a fresh instance on
    /// the reading side keeps its default. Example: UsersOnline 12 and UsersInQueue 0 write only
    /// field 1.
    /// </summary>
    private static void Write(FENVIBEXCloudService.StatisticsListing instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.StatisticsListing)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.StatisticsListing), instance.GetType());
        int count = instance.UsersOnline;
        if ((count != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // Under the protobuf varint rules WriteInt32 encodes a negative count in ten bytes,
            // while a small positive count needs only one.
            ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        }
        count = instance.UsersInQueue;
        if ((count != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        }
    }
    /// <summary>
    /// Fields 1 and 2 overwrite the counts, so if a field appears twice the later value wins; a
    /// field that is absent leaves the value the instance already had.
    /// </summary>
    private static FENVIBEXCloudService.StatisticsListing Read(FENVIBEXCloudService.StatisticsListing instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // The default case is listed first, but C# matches switch cases by value, so fields 1
            // and 2 still reach their own branches.
            switch (fieldNumber) {
                default:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.StatisticsListing();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Unknown fields are skipped yet still cause the instance to be created, so a
                    // message carrying only unknown fields also yields a registered object.
                    reader.SkipField();
                    continue;
                case 1:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.StatisticsListing();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // ReadInt32 accepts the varint that WriteInt32 produced, including the
                    // ten-byte form of a negative count.
                    instance.UsersOnline = reader.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.StatisticsListing();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.UsersInQueue = reader.ReadInt32();
                    continue;
            }
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.StatisticsListing();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Writes the five members in field order 1 to 5. Game is left out when it equals Guid.Empty,
    /// and Frame and FrameError when they are 0. Data and Username are left out only when null, so
    /// an empty array or empty string is still written as a zero-length field.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FrameDump instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FrameDump)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FrameDump), instance.GetType());
        System.Guid guid = instance.Game;
        if (guid != System.Guid.Empty) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // BclHelpers writes the Guid as a small nested message, which is why its header uses
            // the length-delimited String wire type rather than Variant.
            ProtoBuf.BclHelpers.WriteGuid(guid, writer);
        }
        int number = instance.Frame;
        if ((number != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(number, writer);
        }
        // The same local is reused for FrameError, which goes to its own field 3.
        number = instance.FrameError;
        if ((number != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(number, writer);
        }
        byte[] data = instance.Data;
        if (null != data) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            // WriteBytes emits the length followed by the raw bytes; an empty array gives a field
            // of length 0.
            ProtoBuf.ProtoWriter.WriteBytes(data, writer);
        }
        string str = instance.Username;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
    }
    /// <summary>
    /// Reads fields 1 to 5 into the matching members, skips any other field, and always returns an
    /// instance.
    /// </summary>
    private static FENVIBEXCloudService.FrameDump Read(FENVIBEXCloudService.FrameDump instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // ReadGuid reads back the nested form that BclHelpers.WriteGuid produces.
                    instance.Game = ProtoBuf.BclHelpers.ReadGuid(reader);
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.Frame = reader.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.FrameError = reader.ReadInt32();
                    continue;
                case 4:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    byte[] data = instance.Data;
                    // AppendBytes places the incoming bytes after any already held, so field 4
                    // split over several occurrences is concatenated: 3 existing bytes plus 5 read
                    // gives an 8-byte array. With a null Data the result is just the new bytes.
                    data = ProtoBuf.ProtoReader.AppendBytes(data, reader);
                    if (data != null) instance.Data = data;
                    continue;
                case 5:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Protobuf strings are UTF-8 on the wire; the null check keeps the existing
                    // Username when no string is returned.
                    string str = reader.ReadString();
                    if (str != null) instance.Username = str;
                    continue;
            }
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FrameDump();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Logout carries no members on the wire; only the exact-type check runs, so a Logout
    /// serializes to an empty message.
    /// </summary>
    private static void Write(FENVIBEXCloudService.Logout instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.Logout)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.Logout), instance.GetType());
    }
    /// <summary>
    /// Every field is skipped; the loop only consumes whatever bytes the message holds, and the
    /// result is a Logout with nothing read into it.
    /// </summary>
    private static FENVIBEXCloudService.Logout Read(FENVIBEXCloudService.Logout instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (instance == null) {
                instance = new FENVIBEXCloudService.Logout();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.Logout();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Version is written only when non-zero; Friends goes out as one field-2 string per entry,
    /// never as a packed block, since protobuf packs only numeric scalars.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendList instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendList), instance.GetType());
        long version = instance.Version;
        if ((version != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // Version is encoded as a varint of seven bits per byte: a version of 100 fits in one
            // byte, 300 needs two.
            ProtoBuf.ProtoWriter.WriteInt64(version, writer);
        }
        string[] strs = instance.Friends;
        if (null != strs) {
            for (int j = 0; j < strs.Length; ++j)
            {
                string str = strs[j];
                // Null names are skipped; a list of four names with one null reads back as three,
                // in the order of the rest.
                if (null == str) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(str, writer);
            }
        }
    }
    /// <summary>
    /// Reads Version from field 1 and appends field-2 strings to Friends; other fields are skipped
    /// and an instance is always returned.
    /// </summary>
    private static FENVIBEXCloudService.FriendList Read(FENVIBEXCloudService.FriendList instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendList();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendList();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // A later Version replaces an earlier one in the same message.
                    instance.Version = reader.ReadInt64();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendList();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    string[] newval;
                    System.Collections.Generic.List<string> list;
                    // The list starts from the current Friends so each run of field 2 is appended:
                    // two names already held plus three read gives five. The empty-array fallback
                    // covers an instance whose Friends is null.
                    list = new System.Collections.Generic.List<string>(instance.Friends ?? new string[0]);
                    // TryReadFieldHeader continues only while the next header is field 2 again;
                    // any other header goes back to the outer switch.
                    int field = reader.FieldNumber;
                    do {
                        list.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(field));
                    newval = new string[list.Count];
                    list.CopyTo(newval, 0);
                    if (newval != null) instance.Friends = newval;
                    continue;
            }
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FriendList();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Every status is written, including Unknown, because each one holds a position in the array.
    /// Each element gets its own field-2 header, so this writer never uses the packed form, though
    /// the reader accepts both forms.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendListStatus instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendListStatus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListStatus), instance.GetType());
        long version = instance.Version;
        if (version != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(version, writer);
        }
        FENVIBEXCloudService.FriendStatus[] vals = instance.FriendsStatus;
        if (null != vals) {
            for (int i = 0; i < vals.Length; ++i)
            {
                // The header goes out before the value is checked; on an unmapped value
                // ThrowEnumException stops the write after that header.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                FENVIBEXCloudService.FriendStatus val = vals[i];
                // Each enum member is mapped to a fixed wire number, 0 to 4, by an explicit case.
                // Example: Busy is written as 3 and read back as Busy.
                switch (val)
                {
                    case FENVIBEXCloudService.FriendStatus.Unknown:
                        ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Unaccepted:
                        ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Accepted:
                        ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Busy:
                        ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Disconnected:
                        ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    default:
                        // Any value outside the five members, such as a FriendStatus cast from 9,
                        // throws here instead of writing an unlisted number.
                        ProtoBuf.ProtoWriter.ThrowEnumException(writer, val);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Reads Version from field 1 and appends field-2 statuses in either packed or unpacked form;
    /// other fields are skipped and an instance is always returned.
    /// </summary>
    private static FENVIBEXCloudService.FriendListStatus Read(FENVIBEXCloudService.FriendListStatus instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // Holds the raw number before it is mapped; both encodings below reuse it.
            long read;
            switch (fieldNumber) {
                default:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendListStatus();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendListStatus();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.Version = reader.ReadInt64();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendListStatus();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    FENVIBEXCloudService.FriendStatus[] newval;
                    System.Collections.Generic.List<FENVIBEXCloudService.FriendStatus> list;
                    // Starting from the current FriendsStatus makes each run of field 2 append;
                    // the empty-array fallback covers a null member.
                    list = new System.Collections.Generic.List<FENVIBEXCloudService.FriendStatus>(instance.FriendsStatus ?? new FENVIBEXCloudService.FriendStatus[0]);
                    int field;
                    // A field-2 header with the String wire type means a packed, length-prefixed
                    // block of varints; any other wire type means one value per header. Example: a
                    // packed block holding 2 then 4 gives Accepted then Disconnected.
                    if (reader.WireType != ProtoBuf.WireType.String) {
                        field = reader.FieldNumber;
                        do {
                            FENVIBEXCloudService.FriendStatus status;
                            read = reader.ReadInt32();
                            switch ((int)read)
                            {
                                case 0:
                                    status = FENVIBEXCloudService.FriendStatus.Unknown;
                                    break;
                                case 1:
                                    status = FENVIBEXCloudService.FriendStatus.Unaccepted;
                                    break;
                                case 2:
                                    status = FENVIBEXCloudService.FriendStatus.Accepted;
                                    break;
                                case 3:
                                    status = FENVIBEXCloudService.FriendStatus.Busy;
                                    break;
                                case 4:
                                    status = FENVIBEXCloudService.FriendStatus.Disconnected;
                                    break;
                                default:
                                    // Wire numbers outside 0 to 4 throw. The assignment after the
                                    // call only satisfies C#'s definite-assignment rule, since the
                                    // language cannot tell that the call does not return.
                                    reader.ThrowEnumException(typeof(FENVIBEXCloudService.FriendStatus), (int)read);
                                    status = default;
                                    break;
                            }
                            list.Add(status);
                        } while (reader.TryReadFieldHeader(field));
                    }
                    else { // packed
                        // StartSubItem bounds the read to the packed block, and HasSubValue
                        // reports whether another varint remains before that bound.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
                            FENVIBEXCloudService.FriendStatus status;
                            read = reader.ReadInt32();
                            switch ((int)read)
                            {
                                case 0:
                                    status = FENVIBEXCloudService.FriendStatus.Unknown;
                                    break;
                                case 1:
                                    status = FENVIBEXCloudService.FriendStatus.Unaccepted;
                                    break;
                                case 2:
                                    status = FENVIBEXCloudService.FriendStatus.Accepted;
                                    break;
                                case 3:
                                    status = FENVIBEXCloudService.FriendStatus.Busy;
                                    break;
                                case 4:
                                    status = FENVIBEXCloudService.FriendStatus.Disconnected;
                                    break;
                                default:
                                    reader.ThrowEnumException(typeof(FENVIBEXCloudService.FriendStatus), (int)read);
                                    status = default;
                                    break;
                            }
                            list.Add(status);
                        }
                        // EndSubItem must follow the loop to move the reader past the block and
                        // restore the outer message's limit.
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    // Both encodings feed the same list, so packed and unpacked runs of field 2 in
                    // one message are combined in arrival order.
                    newval = new FENVIBEXCloudService.FriendStatus[list.Count];
                    list.CopyTo(newval, 0);
                    if (newval != null) instance.FriendsStatus = newval;
                    continue;
            }
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FriendListStatus();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Each non-null Invite becomes a field-1 sub-message written by the Invite overload; null
    /// entries are dropped, as in the Notices writer.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendListInvites instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendListInvites)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListInvites), instance.GetType());
        FENVIBEXCloudService.FriendListInvites.Invite[] range = instance.Invites;
        if (null != range) {
            for (int i = 0; i < range.Length; ++i)
            {
                FENVIBEXCloudService.FriendListInvites.Invite obj = range[i];
                if (null == obj) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
                Write(obj, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Appends field-1 Invite sub-messages to Invites, skips other fields, and always returns an
    /// instance.
    /// </summary>
    private static FENVIBEXCloudService.FriendListInvites Read(FENVIBEXCloudService.FriendListInvites instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) { }
            else {
                if (instance == null) {
                    instance = new FENVIBEXCloudService.FriendListInvites();
                    ProtoBuf.ProtoReader.NoteObject(instance, reader);
                }
                FENVIBEXCloudService.FriendListInvites.Invite[] newval;
                System.Collections.Generic.List<FENVIBEXCloudService.FriendListInvites.Invite> list;
                // Seeding the list with the current Invites gives the same result as the News and
                // Notices readers, existing elements first and new ones after, without a separate
                // copy step.
                list = new System.Collections.Generic.List<FENVIBEXCloudService.FriendListInvites.Invite>(instance.Invites ?? new FENVIBEXCloudService.FriendListInvites.Invite[0]);
                int field = reader.FieldNumber;
                do {
                    FENVIBEXCloudService.FriendListInvites.Invite item;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes each element a new Invite read from its own sub-message.
                    item = Read((FENVIBEXCloudService.FriendListInvites.Invite)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(field));
                newval = new FENVIBEXCloudService.FriendListInvites.Invite[list.Count];
                list.CopyTo(newval, 0);
                if (newval != null) instance.Invites = newval;
                continue;
            }
            if (instance == null) {
                instance = new FENVIBEXCloudService.FriendListInvites();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
            reader.SkipField();
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FriendListInvites();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// ListVersion and StatusVersion go out as int64 varints in fields 1 and 2, each omitted when
    /// 0, so a request with both versions 0 is an empty message.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendListRequest instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendListRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListRequest), instance.GetType());
        long version = instance.ListVersion;
        if (version != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(version, writer);
        }
        version = instance.StatusVersion;
        if (version != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(version, writer);
        }
    }
    /// <summary>
    /// Reads the two versions from fields 1 and 2 and skips any other field.
    /// </summary>
    private static FENVIBEXCloudService.FriendListRequest Read(FENVIBEXCloudService.FriendListRequest instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendListRequest();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendListRequest();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Both fields are plain overwrites; with a field absent the value stays
                    // whatever the instance held, which for a fresh instance is its default.
                    instance.ListVersion = reader.ReadInt64();
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendListRequest();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.StatusVersion = reader.ReadInt64();
                    continue;
            }
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FriendListRequest();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Username and Message are written only when non-null; an empty string is still written as a
    /// zero-length field 1 or 2.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendWhisper instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendWhisper)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendWhisper), instance.GetType());
        string str = instance.Username;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        str = instance.Message;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
    }
    /// <summary>
    /// Reads Username from field 1 and Message from field 2, skipping other fields and always
    /// returning an instance.
    /// </summary>
    private static FENVIBEXCloudService.FriendWhisper Read(FENVIBEXCloudService.FriendWhisper instance, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // Shared by both string cases; each case assigns it before using it.
            string text;
            switch (fieldNumber) {
                default:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendWhisper();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendWhisper();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    text = reader.ReadString();
                    // A null from ReadString leaves the existing Username unchanged; the same
                    // holds for Message below.
                    if (text != null) instance.Username = text;
                    continue;
                case 2:
                    if (instance == null) {
                        instance = new FENVIBEXCloudService.FriendWhisper();
                        ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    text = reader.ReadString();
                    if (text != null) instance.Message = text;
                    continue;
            }
        }
        if (instance == null) {
                instance = new FENVIBEXCloudService.FriendWhisper();
                ProtoBuf.ProtoReader.NoteObject(instance, reader);
            }
        return instance;
    }

    /// <summary>
    /// Username goes to field 1 when non-null; Accept goes to field 2 only when true, so false and
    /// an absent field look the same on the wire.
    /// </summary>
    private static void Write(FENVIBEXCloudService.FriendInvite instance, ProtoBuf.ProtoWriter writer) {
        if (instance.GetType() != typeof(FENVIBEXCloudService.FriendInvite)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendInvite), instance.GetType());
        string str = instance.Username;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(str, writer);
        }
        bool accept = instance.Accept;
        if (accept) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            // WriteBoolean writes the value as a varint, here always 1, since false never reaches
            // this call.
            ProtoBuf.ProtoWriter.WriteBoolean(accept, writer);
        }
    }
}

