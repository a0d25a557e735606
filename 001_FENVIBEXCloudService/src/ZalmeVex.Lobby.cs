/*
 * Reads and writes the lobby message family for a protobuf-net type model. The polymorphic
 * LobbyMessage base is written as one nested sub-message whose field number, from 5100 through
 * 6000 in steps of 100, names the concrete subtype, followed by the shared LobbyId as field 1.
 * Reading reverses this: the field number becomes a subtype instance, and any base data already on
 * the target object is merged into that instance. Each subtype has a Write/Read pair that emits
 * only non-default values. When reading, each pair creates its instance lazily on the first field
 * header, so an empty sub-message still yields an object.
 */
using System;
using System.Collections.Generic;
using FENVIBEXCloudService;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ZalmeVex : TypeModel
{
    /// <summary>
    /// Writes the subtype payload first and the base LobbyId second, so the subtype header comes
    /// before field 1 on the wire. Read relies on that order when it starts with no instance.
    /// Example: a LobbyError with a non-empty id becomes field 5100 holding the error's own fields,
    /// followed by field 1 holding the Guid.
    /// </summary>
    private static void Write(LobbyMessage message, ProtoWriter writer)
    {
        SubItemToken token;
        // Each branch opens a length-delimited sub-item at the subtype's field number, delegates
        // to the matching overload, and closes the token so the nested length is filled in. Null
        // is passed as the sub-item instance here, whereas the per-player sub-items further down
        // pass the player.
        if (message is LobbyError error)
        {
            ProtoWriter.WriteFieldHeader(5100, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(error, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyChatMessage chatMessage)
        {
            // Same pattern as the 5100 branch; only the field number and target overload differ,
            // and each number must match the one Read switches on.
            ProtoWriter.WriteFieldHeader(5200, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(chatMessage, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyPickCharacter pickCharacter)
        {
            ProtoWriter.WriteFieldHeader(5300, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(pickCharacter, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyPlayerUpdate playerUpdate)
        {
            ProtoWriter.WriteFieldHeader(5400, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(playerUpdate, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyOpen open)
        {
            ProtoWriter.WriteFieldHeader(5500, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(open, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyCharacterSelect characterSelect)
        {
            ProtoWriter.WriteFieldHeader(5600, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(characterSelect, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyGameStarting gameStarting)
        {
            ProtoWriter.WriteFieldHeader(5700, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(gameStarting, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyGameRunning gameRunning)
        {
            ProtoWriter.WriteFieldHeader(5800, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(gameRunning, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyReadyCheck readyCheck)
        {
            ProtoWriter.WriteFieldHeader(5900, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(readyCheck, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message is LobbyGameDone gameDone)
        {
            ProtoWriter.WriteFieldHeader(6000, WireType.String, writer);
            token = ProtoWriter.StartSubItem(null, writer);
            Write(gameDone, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else if (message.GetType() != typeof(LobbyMessage))
        {
            ThrowUnexpectedSubtype(typeof(LobbyMessage), message.GetType());
        }

        // Guid.Empty is the default and is omitted. A reader that sees no field 1 therefore leaves
        // LobbyId at whatever the target instance already holds.
        Guid lobbyId = message.LobbyId;
        if (lobbyId != Guid.Empty)
        {
            // WriteGuid emits protobuf-net's own Guid representation as a nested value, which is
            // why this header uses the String (length-delimited) wire type.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            BclHelpers.WriteGuid(lobbyId, writer);
        }
    }

    /// <summary>
    /// Rebuilds a LobbyMessage from the wire, merging into message, or starting from nothing when
    /// message is null. The concrete type is not known until a subtype field arrives, so the
    /// variable can be replaced during the loop by a new subtype instance.
    /// </summary>
    private static LobbyMessage Read(LobbyMessage message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (field)
            {
                // Field 1 needs an existing instance because the base type is never constructed
                // here. An id that arrives before any subtype field, with no target object
                // supplied, throws rather than being held back.
                case 1:
                    if (message == null)
                    {
                        ThrowCannotCreateInstance(typeof(LobbyMessage));
                    }
                    message.LobbyId = BclHelpers.ReadGuid(reader);
                    break;
                // If the current instance is some other type, for example a plain LobbyMessage
                // passed in by the caller, a LobbyError is created and registered. Merge then
                // carries the existing values into it, so an already-read LobbyId survives the
                // change of type.
                case 5100:
                    if (message != null && !(message is LobbyError))
                    {
                        var created = new LobbyError();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    // When message is null, the cast yields null and the subtype Read creates the
                    // instance itself. When message is non-null, it is by now a LobbyError, so the
                    // cast never discards a live object. The returned value replaces message, so a
                    // later field 1 lands on the subtype.
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyError, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                // Same create-merge-read sequence as 5100, for LobbyChatMessage. EndSubItem must
                // run before the next header is read so the reader steps out of the nested length.
                case 5200:
                    if (message != null && !(message is LobbyChatMessage))
                    {
                        var created = new LobbyChatMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyChatMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 5300:
                    if (message != null && !(message is LobbyPickCharacter))
                    {
                        var created = new LobbyPickCharacter();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyPickCharacter, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                // Same sequence for LobbyPlayerUpdate. If two different subtype fields arrive in
                // one payload, the second converts the first instance again through Merge.
                case 5400:
                    if (message != null && !(message is LobbyPlayerUpdate))
                    {
                        var created = new LobbyPlayerUpdate();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyPlayerUpdate, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                // Same sequence for LobbyOpen, whose body is empty, so the field's presence alone
                // selects the type.
                case 5500:
                    if (message != null && !(message is LobbyOpen))
                    {
                        var created = new LobbyOpen();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyOpen, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 5600:
                    if (message != null && !(message is LobbyCharacterSelect))
                    {
                        var created = new LobbyCharacterSelect();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyCharacterSelect, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 5700:
                    if (message != null && !(message is LobbyGameStarting))
                    {
                        var created = new LobbyGameStarting();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyGameStarting, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 5800:
                    if (message != null && !(message is LobbyGameRunning))
                    {
                        var created = new LobbyGameRunning();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyGameRunning, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                // Same sequence for LobbyReadyCheck; the numbering keeps the 100-step spacing used
                // by the Write dispatch.
                case 5900:
                    if (message != null && !(message is LobbyReadyCheck))
                    {
                        var created = new LobbyReadyCheck();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyReadyCheck, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 6000:
                    if (message != null && !(message is LobbyGameDone))
                    {
                        var created = new LobbyGameDone();
                        ProtoReader.NoteObject(created, reader);
                        message = (LobbyMessage)ProtoReader.Merge(reader, message, created);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    message = Read(message as LobbyGameDone, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                // Unknown fields are skipped so newer senders can add fields. Like field 1, they
                // still demand an existing instance.
                default:
                    if (message == null)
                    {
                        ThrowCannotCreateInstance(typeof(LobbyMessage));
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty payload with no target instance ends here, since nothing could create the base
        // type.
        if (message == null)
        {
            ThrowCannotCreateInstance(typeof(LobbyMessage));
        }
        return message;
    }

    /// <summary>
    /// Only LobbyError's own field is written, so a subclass is rejected rather than written in
    /// part.
    /// </summary>
    private static void Write(LobbyError error, ProtoWriter writer)
    {
        if (error.GetType() != typeof(LobbyError))
        {
            ThrowUnexpectedSubtype(typeof(LobbyError), error.GetType());
        }
        // A null message is omitted. An empty string is still written because only null is tested.
        string text = error.Message;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// The instance is created on the first field header rather than up front. NoteObject registers
    /// it with the reader before any field is applied to it.
    /// </summary>
    private static LobbyError Read(LobbyError error, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (error == null)
            {
                error = new LobbyError();
                ProtoReader.NoteObject(error, reader);
            }
            if (field == 1)
            {
                string text = reader.ReadString();
                // A null result leaves the existing Message untouched.
                if (text != null)
                {
                    error.Message = text;
                }
            }
            else
            {
                reader.SkipField();
            }
        }
        // With no headers at all, a fresh LobbyError is still returned, so an empty 5100 sub-item
        // yields an error whose Message is null.
        if (error == null)
        {
            error = new LobbyError();
            ProtoReader.NoteObject(error, reader);
        }
        return error;
    }

    /// <summary>
    /// Username goes to field 1, Message to field 2 and Rank to field 3; nulls and a zero rank are
    /// left out. A negative rank is still written, as a ten-byte varint under the standard int32
    /// encoding.
    /// </summary>
    private static void Write(LobbyChatMessage chatMessage, ProtoWriter writer)
    {
        if (chatMessage.GetType() != typeof(LobbyChatMessage))
        {
            ThrowUnexpectedSubtype(typeof(LobbyChatMessage), chatMessage.GetType());
        }
        string username = chatMessage.Username;
        if (username != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(username, writer);
        }
        string text = chatMessage.Message;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        int rank = chatMessage.Rank;
        if (rank != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rank, writer);
        }
    }

    /// <summary>
    /// Fields may arrive in any order or repeat, and the last value wins for each. A null string is
    /// ignored and keeps the current value.
    /// </summary>
    private static LobbyChatMessage Read(LobbyChatMessage chatMessage, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (chatMessage == null)
            {
                chatMessage = new LobbyChatMessage();
                ProtoReader.NoteObject(chatMessage, reader);
            }
            string text;
            switch (field)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        chatMessage.Username = text;
                    }
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null)
                    {
                        chatMessage.Message = text;
                    }
                    break;
                case 3:
                    // Rank is assigned unconditionally, so an explicit 0 on the wire overwrites a
                    // previous value, while an absent field keeps it.
                    chatMessage.Rank = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (chatMessage == null)
        {
            chatMessage = new LobbyChatMessage();
            ProtoReader.NoteObject(chatMessage, reader);
        }
        return chatMessage;
    }

    /// <summary>
    /// Character 0 and Locked false are the defaults and are not written. Merging into an existing
    /// instance therefore keeps its previous Locked when the sender's value is false.
    /// </summary>
    private static void Write(LobbyPickCharacter pickCharacter, ProtoWriter writer)
    {
        if (pickCharacter.GetType() != typeof(LobbyPickCharacter))
        {
            ThrowUnexpectedSubtype(typeof(LobbyPickCharacter), pickCharacter.GetType());
        }
        int character = pickCharacter.Character;
        if (character != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(character, writer);
        }
        bool locked = pickCharacter.Locked;
        if (locked)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(locked, writer);
        }
    }

    /// <summary>
    /// Same lazy creation as the other readers. Character takes any int32, including negative
    /// values, exactly as sent.
    /// </summary>
    private static LobbyPickCharacter Read(LobbyPickCharacter pickCharacter, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (pickCharacter == null)
            {
                pickCharacter = new LobbyPickCharacter();
                ProtoReader.NoteObject(pickCharacter, reader);
            }
            switch (field)
            {
                case 1:
                    pickCharacter.Character = reader.ReadInt32();
                    break;
                case 2:
                    pickCharacter.Locked = reader.ReadBoolean();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (pickCharacter == null)
        {
            pickCharacter = new LobbyPickCharacter();
            ProtoReader.NoteObject(pickCharacter, reader);
        }
        return pickCharacter;
    }

    private static void Write(LobbyPlayerUpdate playerUpdate, ProtoWriter writer)
    {
        if (playerUpdate.GetType() != typeof(LobbyPlayerUpdate))
        {
            ThrowUnexpectedSubtype(typeof(LobbyPlayerUpdate), playerUpdate.GetType());
        }
        // Each non-null player becomes its own field-1 sub-message, in array order. Null entries
        // are dropped, so a reader sees a shorter array with later players shifted down; for
        // example, [A, null, B] arrives as [A, B].
        LobbyPlayer[] players = playerUpdate.Players;
        if (players != null)
        {
            foreach (LobbyPlayer player in players)
            {
                if (player != null)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // The player itself is passed as the sub-item instance here, unlike the null
                    // used for the subtype wrappers.
                    SubItemToken token = ProtoWriter.StartSubItem(player, writer);
                    Write(player, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // LocalPlayerNumber and PlayersPerTeam are omitted when 0, so on a fresh object an absent
        // value reads back as 0.
        int localPlayerNumber = playerUpdate.LocalPlayerNumber;
        if (localPlayerNumber != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(localPlayerNumber, writer);
        }
        int playersPerTeam = playerUpdate.PlayersPerTeam;
        if (playersPerTeam != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(playersPerTeam, writer);
        }
    }

    private static LobbyPlayerUpdate Read(LobbyPlayerUpdate playerUpdate, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (playerUpdate == null)
            {
                playerUpdate = new LobbyPlayerUpdate();
                ProtoReader.NoteObject(playerUpdate, reader);
            }
            switch (field)
            {
                // The repeated field 1 is gathered into a list. The first element's header is
                // already consumed, and TryReadFieldHeader keeps consuming headers only while they
                // carry the same field number, so a consecutive run of players is read in one
                // pass.
                case 1:
                    LobbyPlayer[] existing = playerUpdate.Players;
                    var added = new List<LobbyPlayer>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The cast selects the LobbyPlayer overload and asks it to create a fresh
                        // instance for every element.
                        LobbyPlayer player = Read((LobbyPlayer)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        added.Add(player);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // New players are appended after any existing array rather than replacing it.
                    // Example: 2 existing players and 3 read gives an array of 5, with the old
                    // players at 0–1 and the new ones at 2–4. A second, non-consecutive run of
                    // field 1 comes through this case again and appends once more.
                    int existingCount = existing == null ? 0 : existing.Length;
                    var combined = new LobbyPlayer[existingCount + added.Count];
                    if (existingCount != 0)
                    {
                        existing.CopyTo(combined, 0);
                    }
                    added.CopyTo(combined, existingCount);
                    playerUpdate.Players = combined;
                    break;
                case 2:
                    playerUpdate.LocalPlayerNumber = reader.ReadInt32();
                    break;
                case 3:
                    playerUpdate.PlayersPerTeam = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (playerUpdate == null)
        {
            playerUpdate = new LobbyPlayerUpdate();
            ProtoReader.NoteObject(playerUpdate, reader);
        }
        return playerUpdate;
    }

    /// <summary>
    /// LobbyOpen carries no fields of its own, so only the type check runs and the enclosing 5500
    /// sub-item is written with zero length.
    /// </summary>
    private static void Write(LobbyOpen open, ProtoWriter writer)
    {
        if (open.GetType() != typeof(LobbyOpen))
        {
            ThrowUnexpectedSubtype(typeof(LobbyOpen), open.GetType());
        }
    }

    /// <summary>
    /// Every field is skipped. The loop only consumes the sub-item's content and creates the
    /// instance if any header appears.
    /// </summary>
    private static LobbyOpen Read(LobbyOpen open, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (open == null)
            {
                open = new LobbyOpen();
                ProtoReader.NoteObject(open, reader);
            }
            reader.SkipField();
        }
        // With an empty sub-item, which is what Write always produces, the instance is created
        // here instead.
        if (open == null)
        {
            open = new LobbyOpen();
            ProtoReader.NoteObject(open, reader);
        }
        return open;
    }

    /// <summary>
    /// Timer is the only field, stored at field 1 and omitted when 0. A negative timer is still
    /// written.
    /// </summary>
    private static void Write(LobbyCharacterSelect characterSelect, ProtoWriter writer)
    {
        if (characterSelect.GetType() != typeof(LobbyCharacterSelect))
        {
            ThrowUnexpectedSubtype(typeof(LobbyCharacterSelect), characterSelect.GetType());
        }
        int timer = characterSelect.Timer;
        if (timer != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(timer, writer);
        }
    }

    /// <summary>
    /// An explicit Timer on the wire overwrites the current value. An empty sub-item leaves a new
    /// object with Timer 0.
    /// </summary>
    private static LobbyCharacterSelect Read(LobbyCharacterSelect characterSelect, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (characterSelect == null)
            {
                characterSelect = new LobbyCharacterSelect();
                ProtoReader.NoteObject(characterSelect, reader);
            }
            if (field == 1)
            {
                characterSelect.Timer = reader.ReadInt32();
            }
            else
            {
                reader.SkipField();
            }
        }
        if (characterSelect == null)
        {
            characterSelect = new LobbyCharacterSelect();
            ProtoReader.NoteObject(characterSelect, reader);
        }
        return characterSelect;
    }

    /// <summary>
    /// Same single-timer layout as LobbyCharacterSelect but under its own type check. A zero timer
    /// is omitted, so an empty 5700 sub-item reads back with Timer 0.
    /// </summary>
    private static void Write(LobbyGameStarting gameStarting, ProtoWriter writer)
    {
        if (gameStarting.GetType() != typeof(LobbyGameStarting))
        {
            ThrowUnexpectedSubtype(typeof(LobbyGameStarting), gameStarting.GetType());
        }
        int timer = gameStarting.Timer;
        if (timer != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(timer, writer);
        }
    }

    /// <summary>
    /// Mirrors the LobbyCharacterSelect reader: lazy creation, field 1 read as a plain int32, other
    /// fields skipped. An empty sub-item still returns a registered instance.
    /// </summary>
    private static LobbyGameStarting Read(LobbyGameStarting gameStarting, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (gameStarting == null)
            {
                gameStarting = new LobbyGameStarting();
                ProtoReader.NoteObject(gameStarting, reader);
            }
            if (field == 1)
            {
                gameStarting.Timer = reader.ReadInt32();
            }
            else
            {
                reader.SkipField();
            }
        }
        if (gameStarting == null)
        {
            gameStarting = new LobbyGameStarting();
            ProtoReader.NoteObject(gameStarting, reader);
        }
        return gameStarting;
    }
}
