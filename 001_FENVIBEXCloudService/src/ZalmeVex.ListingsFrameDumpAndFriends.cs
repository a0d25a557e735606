#pragma warning disable CS1591, CS0612, NU1701
using System;



public sealed partial class ZalmeVex : ProtoBuf.Meta.TypeModel {

    private static FENVIBEXCloudService.NewsListing Read(FENVIBEXCloudService.NewsListing a, ProtoBuf.ProtoReader b) {
        int num;
        // ReadFieldHeader returns zero at the end of this message or sub-item, which ends the
        // loop; field numbers are always positive.
        while ((num = b.ReadFieldHeader()) > 0) {
            // The empty branch falls through to the skip below, so unknown fields are consumed and
            // ignored rather than failing the read.
            if (num != 1) { }
            else {
                // The instance is created lazily on the first field so a caller-supplied object is
                // filled in place; NoteObject registers it with the reader for reference tracking.
                if (a == null) {
                    a = new FENVIBEXCloudService.NewsListing();
                    ProtoBuf.ProtoReader.NoteObject((object)a, b);
                }
                // optimized field read-append
                FENVIBEXCloudService.News[] oldp = a.News,
                    read = oldp;
                System.Collections.Generic.List<FENVIBEXCloudService.News> list;
                list = new System.Collections.Generic.List<FENVIBEXCloudService.News>();
                int field = b.FieldNumber;
                // Consecutive entries with the same field number are consumed in one pass;
                // TryReadFieldHeader only advances when the next header matches, so a different
                // field is left for the outer loop.
                do {
                    FENVIBEXCloudService.News item;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    // Each element is always read into a fresh object, so elements are never
                    // merged into existing ones.
                    item = Read((FENVIBEXCloudService.News)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    list.Add(item);
                } while (b.TryReadFieldHeader(field));
                // Items from this run are appended after any News already on the object, so a
                // field split across several runs in one message, or a merge into an existing
                // listing, keeps every element. Example: 2 existing plus 3 read gives a new array
                // of 5, the old ones at indices 0 to 1 and the new ones at 2 to 4.
                FENVIBEXCloudService.News[] next = read;
                // The variable is reused here as the count of existing elements; the field number
                // it held is no longer needed once the run has been read.
                field = null == next ? 0 : next.Length;
                read = new FENVIBEXCloudService.News[field + list.Count];
                if (field != 0) oldp.CopyTo(read, 0);
                list.CopyTo(read, field);
                if (read != null) a.News = read;
                continue;
            }
            if (a == null) {
                a = new FENVIBEXCloudService.NewsListing();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
            b.SkipField();
        }
        // A message with no fields still yields an empty instance, never null.
        if (a == null) {
                a = new FENVIBEXCloudService.NewsListing();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    /// <summary>
    /// The exact-type check rejects subclasses, since this writer knows only the fields of
    /// NoticeListing itself.
    /// </summary>
    private static void Write(FENVIBEXCloudService.NoticeListing a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.NoticeListing)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.NoticeListing), a.GetType());
        FENVIBEXCloudService.Notice[] range = a.Notices;
        if (null != range) {
            for (int i = 0; i < range.Length; ++i)
            {
                FENVIBEXCloudService.Notice obj = range[i];
                // Null entries are skipped, so the element count on the wire can be smaller than
                // the array length and a round trip drops the nulls.
                if (null == obj) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // The sub-item token brackets the nested message so its length prefix can be
                // written; StartSubItem and EndSubItem must stay paired.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)obj, b);
                Write(obj, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
    }
    private static FENVIBEXCloudService.NoticeListing Read(FENVIBEXCloudService.NoticeListing a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            if (num != 1) { }
            else {
                if (a == null) {
                    a = new FENVIBEXCloudService.NoticeListing();
                    ProtoBuf.ProtoReader.NoteObject((object)a, b);
                }
                // optimized field read-append
                FENVIBEXCloudService.Notice[] oldp = a.Notices,
                    read = oldp;
                System.Collections.Generic.List<FENVIBEXCloudService.Notice> list;
                list = new System.Collections.Generic.List<FENVIBEXCloudService.Notice>();
                int field = b.FieldNumber;
                do {
                    FENVIBEXCloudService.Notice item;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    item = Read((FENVIBEXCloudService.Notice)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    list.Add(item);
                } while (b.TryReadFieldHeader(field));
                // Same append rule as NewsListing: existing Notices are kept and new ones follow
                // them in wire order.
                FENVIBEXCloudService.Notice[] next = read;
                field = null == next ? 0 : next.Length;
                read = new FENVIBEXCloudService.Notice[field + list.Count];
                if (field != 0) oldp.CopyTo(read, 0);
                list.CopyTo(read, field);
                if (read != null) a.Notices = read;
                continue;
            }
            if (a == null) {
                a = new FENVIBEXCloudService.NoticeListing();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
            b.SkipField();
        }
        if (a == null) {
                a = new FENVIBEXCloudService.NoticeListing();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FeedbackSubmit a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FeedbackSubmit)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FeedbackSubmit), a.GetType());
        FENVIBEXCloudService.Feedback obj = a.Feedback;
        // A null Feedback emits nothing, which the reader treats as field absent and leaves the
        // property unchanged.
        if (null != obj) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)obj, b);
            Write(obj, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
    }
    private static FENVIBEXCloudService.FeedbackSubmit Read(FENVIBEXCloudService.FeedbackSubmit a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            if (num != 1) { }
            else {
                if (a == null) {
                    a = new FENVIBEXCloudService.FeedbackSubmit();
                    ProtoBuf.ProtoReader.NoteObject((object)a, b);
                }
                FENVIBEXCloudService.Feedback oldp = a.Feedback;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                // The existing Feedback, if any, is passed in so repeated occurrences of field 1
                // merge into one object instead of replacing it.
                oldp = Read(oldp, b);
                ProtoBuf.ProtoReader.EndSubItem(token, b);
                FENVIBEXCloudService.Feedback read = oldp;
                if (read != null) a.Feedback = read;
                continue;
            }
            if (a == null) {
                a = new FENVIBEXCloudService.FeedbackSubmit();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
            b.SkipField();
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FeedbackSubmit();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.StatisticsListing a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.StatisticsListing)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.StatisticsListing), a.GetType());
        int num = a.UsersOnline;
        // Zero is the default and is not written; a reader therefore cannot tell an explicit zero
        // from an omitted field, and both leave the property at its default.
        if ((num != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(num, b);
        }
        num = a.UsersInQueue;
        if ((num != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(num, b);
        }
    }
    private static FENVIBEXCloudService.StatisticsListing Read(FENVIBEXCloudService.StatisticsListing a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            int read;
            switch (num) {
                default:
                    if (a == null) {
                        a = new FENVIBEXCloudService.StatisticsListing();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    b.SkipField();
                    continue;
                case 1:
                    if (a == null) {
                        a = new FENVIBEXCloudService.StatisticsListing();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    // A later occurrence of the same field overwrites the earlier value, matching
                    // the last-one-wins rule for scalar fields.
                    read = b.ReadInt32();
                    a.UsersOnline = read;
                    continue;
                case 2:
                    if (a == null) {
                        a = new FENVIBEXCloudService.StatisticsListing();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadInt32();
                    a.UsersInQueue = read;
                    continue;
            }
        }
        if (a == null) {
                a = new FENVIBEXCloudService.StatisticsListing();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FrameDump a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FrameDump)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FrameDump), a.GetType());
        System.Guid guid = a.Game;
        // Guid.Empty is treated as the default and omitted, so an empty game id is never sent.
        if (guid != System.Guid.Empty) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            // Guids use protobuf-net's own length-delimited encoding, so the peer must decode with
            // the same helper.
            ProtoBuf.BclHelpers.WriteGuid(guid, b);
        }
        int num = a.Frame;
        if ((num != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(num, b);
        }
        num = a.FrameError;
        if ((num != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(num, b);
        }
        byte[] data = a.Data;
        // A null array is omitted, but an empty array is still written as a zero-length field.
        if (null != data) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteBytes(data, b);
        }
        string str = a.Username;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(str, b);
        }
    }
    private static FENVIBEXCloudService.FrameDump Read(FENVIBEXCloudService.FrameDump a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            System.Guid guid;
            int num2;
            switch (num) {
                default:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    b.SkipField();
                    continue;
                case 1:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    guid = ProtoBuf.BclHelpers.ReadGuid(b);
                    a.Game = guid;
                    continue;
                case 2:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    num2 = b.ReadInt32();
                    a.Frame = num2;
                    continue;
                case 3:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    num2 = b.ReadInt32();
                    a.FrameError = num2;
                    continue;
                case 4:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    byte[] oldp = a.Data;
                    // AppendBytes concatenates onto any bytes already present, so repeated field 4
                    // occurrences join into one buffer instead of the last one winning.
                    oldp = ProtoBuf.ProtoReader.AppendBytes(oldp, b);
                    byte[] read = oldp;
                    if (read != null) a.Data = read;
                    continue;
                case 5:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FrameDump();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    string str = b.ReadString();
                    // A null string from the reader leaves the existing Username untouched.
                    if (str != null) a.Username = str;
                    continue;
            }
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FrameDump();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    /// <summary>
    /// Logout has no fields; only the subtype check runs and the message body is empty.
    /// </summary>
    private static void Write(FENVIBEXCloudService.Logout a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.Logout)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.Logout), a.GetType());
    }
    private static FENVIBEXCloudService.Logout Read(FENVIBEXCloudService.Logout a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            // Every field is unknown to Logout and skipped, but the instance is still created so
            // the result is never null.
            if (a == null) {
                a = new FENVIBEXCloudService.Logout();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
            b.SkipField();
        }
        if (a == null) {
                a = new FENVIBEXCloudService.Logout();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FriendList a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FriendList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendList), a.GetType());
        // The @ prefix only lets the member name be used as an identifier.
        long num = a.@Version;
        if ((num != 0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(num, b);
        }
        string[] strs = a.Friends;
        if (null != strs) {
            for (int j = 0; j < strs.Length; ++j)
            {
                string str = strs[j];
                // Null names are dropped on write, as with the message arrays above.
                if (null == str) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(str, b);
            }
        }
    }
    private static FENVIBEXCloudService.FriendList Read(FENVIBEXCloudService.FriendList a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            long read;
            switch (num) {
                default:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendList();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    b.SkipField();
                    continue;
                case 1:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendList();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadInt64();
                    a.@Version = read;
                    continue;
                case 2:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendList();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    string[] newval;
                    System.Collections.Generic.List<string> list;
                    list = new System.Collections.Generic.List<string>(a.Friends ?? new string[0]);
                    int field = b.FieldNumber;
                    do {
                        list.Add(b.ReadString());
                    } while (b.TryReadFieldHeader(field));
                    newval = new string[list.Count];
                    list.CopyTo(newval, 0);
                    if (newval != null) a.Friends = newval;
                    continue;
            }
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FriendList();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FriendListStatus a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FriendListStatus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListStatus), a.GetType());
        long num = a.@Version;
        if (num != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(num, b);
        }
        FENVIBEXCloudService.FriendStatus[] vals = a.FriendsStatus;
        if (null != vals) {
            for (int i = 0; i < vals.Length; ++i)
            {
                // Statuses are written unpacked, one header per element, and the reader here
                // accepts that form as well as packed input.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
                FENVIBEXCloudService.FriendStatus val = vals[i];
                switch (val)
                {
                    case FENVIBEXCloudService.FriendStatus.Unknown:
                        ProtoBuf.ProtoWriter.WriteInt32(0, b);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Unaccepted:
                        ProtoBuf.ProtoWriter.WriteInt32(1, b);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Accepted:
                        ProtoBuf.ProtoWriter.WriteInt32(2, b);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Busy:
                        ProtoBuf.ProtoWriter.WriteInt32(3, b);
                        break;
                    case FENVIBEXCloudService.FriendStatus.Disconnected:
                        ProtoBuf.ProtoWriter.WriteInt32(4, b);
                        break;
                    default:
                        // Only the five known members are written, each as its fixed wire number 0
                        // to 4; any other value, such as an arbitrary integer cast to the enum,
                        // throws instead of being sent.
                        ProtoBuf.ProtoWriter.ThrowEnumException(b, (object)val);
                        break;
                }
            }
        }
    }
    private static FENVIBEXCloudService.FriendListStatus Read(FENVIBEXCloudService.FriendListStatus a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            long read;
            switch (num) {
                default:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendListStatus();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    b.SkipField();
                    continue;
                case 1:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendListStatus();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadInt64();
                    a.@Version = read;
                    continue;
                case 2:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendListStatus();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    FENVIBEXCloudService.FriendStatus[] newval;
                    System.Collections.Generic.List<FENVIBEXCloudService.FriendStatus> list;
                    list = new System.Collections.Generic.List<FENVIBEXCloudService.FriendStatus>(a.FriendsStatus ?? new FENVIBEXCloudService.FriendStatus[0]);
                    int field;
                    // A repeated enum may arrive either as one header per value or packed into one
                    // length-delimited block; the wire type of the current header decides which
                    // loop runs, so both encodings decode to the same array.
                    if (b.WireType != ProtoBuf.WireType.String) {
                        field = b.FieldNumber;
                        do {
                            FENVIBEXCloudService.FriendStatus value11;
                            read = b.ReadInt32();
                            switch ((int)read)
                            {
                                case 0:
                                    value11 = FENVIBEXCloudService.FriendStatus.Unknown;
                                    break;
                                case 1:
                                    value11 = FENVIBEXCloudService.FriendStatus.Unaccepted;
                                    break;
                                case 2:
                                    value11 = FENVIBEXCloudService.FriendStatus.Accepted;
                                    break;
                                case 3:
                                    value11 = FENVIBEXCloudService.FriendStatus.Busy;
                                    break;
                                case 4:
                                    value11 = FENVIBEXCloudService.FriendStatus.Disconnected;
                                    break;
                                default:
                                    // An integer outside 0 to 4 is rejected rather than cast, so
                                    // an unknown status never reaches the array; the default
                                    // assignment after the call only satisfies definite
                                    // assignment.
                                    b.ThrowEnumException(typeof(FENVIBEXCloudService.FriendStatus), (int)read);
                                    value11 = default;
                                    break;
                            }
                            list.Add(value11);
                        } while (b.TryReadFieldHeader(field));
                    }
                    else { // packed
                        // Packed encoding: a single length-delimited field holds a run of bare
                        // varints with no per-item headers, so values are read until the
                        // sub-item's length is used up rather than by re-reading field headers.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)) {
                            FENVIBEXCloudService.FriendStatus value12;
                            read = b.ReadInt32();
                            switch ((int)read)
                            {
                                case 0:
                                    value12 = FENVIBEXCloudService.FriendStatus.Unknown;
                                    break;
                                case 1:
                                    value12 = FENVIBEXCloudService.FriendStatus.Unaccepted;
                                    break;
                                case 2:
                                    value12 = FENVIBEXCloudService.FriendStatus.Accepted;
                                    break;
                                case 3:
                                    value12 = FENVIBEXCloudService.FriendStatus.Busy;
                                    break;
                                case 4:
                                    value12 = FENVIBEXCloudService.FriendStatus.Disconnected;
                                    break;
                                default:
                                    b.ThrowEnumException(typeof(FENVIBEXCloudService.FriendStatus), (int)read);
                                    value12 = default;
                                    break;
                            }
                            list.Add(value12);
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                    }
                    newval = new FENVIBEXCloudService.FriendStatus[list.Count];
                    list.CopyTo(newval, 0);
                    if (newval != null) a.FriendsStatus = newval;
                    continue;
            }
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FriendListStatus();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FriendListInvites a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FriendListInvites)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListInvites), a.GetType());
        FENVIBEXCloudService.FriendListInvites.Invite[] range = a.Invites;
        if (null != range) {
            for (int i = 0; i < range.Length; ++i)
            {
                FENVIBEXCloudService.FriendListInvites.Invite obj = range[i];
                if (null == obj) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)obj, b);
                Write(obj, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
    }
    private static FENVIBEXCloudService.FriendListInvites Read(FENVIBEXCloudService.FriendListInvites a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            if (num != 1) { }
            else {
                if (a == null) {
                    a = new FENVIBEXCloudService.FriendListInvites();
                    ProtoBuf.ProtoReader.NoteObject((object)a, b);
                }
                FENVIBEXCloudService.FriendListInvites.Invite[] newval;
                System.Collections.Generic.List<FENVIBEXCloudService.FriendListInvites.Invite> list;
                list = new System.Collections.Generic.List<FENVIBEXCloudService.FriendListInvites.Invite>(a.Invites ?? new FENVIBEXCloudService.FriendListInvites.Invite[0]);
                int field = b.FieldNumber;
                do {
                    FENVIBEXCloudService.FriendListInvites.Invite item;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                    item = Read((FENVIBEXCloudService.FriendListInvites.Invite)null, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    list.Add(item);
                } while (b.TryReadFieldHeader(field));
                newval = new FENVIBEXCloudService.FriendListInvites.Invite[list.Count];
                list.CopyTo(newval, 0);
                if (newval != null) a.Invites = newval;
                continue;
            }
            if (a == null) {
                a = new FENVIBEXCloudService.FriendListInvites();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
            b.SkipField();
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FriendListInvites();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FriendListRequest a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FriendListRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendListRequest), a.GetType());
        long num = a.ListVersion;
        // Both version numbers use the same zero-means-absent rule; zero on read equals never
        // having sent the field.
        if (num != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(num, b);
        }
        num = a.StatusVersion;
        if (num != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(num, b);
        }
    }
    private static FENVIBEXCloudService.FriendListRequest Read(FENVIBEXCloudService.FriendListRequest a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            long read;
            switch (num) {
                default:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendListRequest();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    b.SkipField();
                    continue;
                case 1:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendListRequest();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadInt64();
                    a.ListVersion = read;
                    continue;
                case 2:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendListRequest();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadInt64();
                    a.StatusVersion = read;
                    continue;
            }
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FriendListRequest();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FriendWhisper a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FriendWhisper)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendWhisper), a.GetType());
        string str = a.Username;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(str, b);
        }
        // The same local is reused for the second field; each field is still written only when
        // non-null, so an empty string is sent but null is not.
        str = a.Message;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(str, b);
        }
    }
    private static FENVIBEXCloudService.FriendWhisper Read(FENVIBEXCloudService.FriendWhisper a, ProtoBuf.ProtoReader b) {
        int num;
        while ((num = b.ReadFieldHeader()) > 0) {
            string read;
            switch (num) {
                default:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendWhisper();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    b.SkipField();
                    continue;
                case 1:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendWhisper();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadString();
                    if (read != null) a.Username = read;
                    continue;
                case 2:
                    if (a == null) {
                        a = new FENVIBEXCloudService.FriendWhisper();
                        ProtoBuf.ProtoReader.NoteObject((object)a, b);
                    }
                    read = b.ReadString();
                    if (read != null) a.Message = read;
                    continue;
            }
        }
        if (a == null) {
                a = new FENVIBEXCloudService.FriendWhisper();
                ProtoBuf.ProtoReader.NoteObject((object)a, b);
            }
        return a;
    }

    private static void Write(FENVIBEXCloudService.FriendInvite a, ProtoBuf.ProtoWriter b) {
        if ((object)a.GetType() != typeof(FENVIBEXCloudService.FriendInvite)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(FENVIBEXCloudService.FriendInvite), a.GetType());
        string str = a.Username;
        if (null != str) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(str, b);
        }
        bool flag = a.@Accept;
        // False is the default and is omitted, so only an accepted invite carries field 2 on the
        // wire.
        if (flag) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteBoolean(flag, b);
        }
    }
}

