/*
 * Converts the game's frame, input, login, ping, pause/resume, player and machine-status messages
 * to and from protobuf wire format through explicit per-type code plugged into protobuf-net's
 * TypeModel. The base model asks GetKeyImpl for a type's integer key from a static table filled
 * once at type initialization. It then passes that key to Serialize or Deserialize, whose switches
 * cast the object and call the matching Write or Read overload. Message overloads walk field
 * numbers and call each other for nested messages, which go out as length-prefixed sub-items. Enum
 * overloads map members to fixed wire numbers. The table and both switches must agree on every
 * key.
 */
using proto.msg_ingame;
using proto.msg_system;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

/// <summary>
/// Sealed TypeModel subclass whose instances hold no fields of their own, so every instance behaves
/// the same and reads the one static key table.
/// </summary>
public sealed class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Maps each supported CLR type to the key used by the Serialize and Deserialize switches, one
    /// key per type from 0 to 21 with no gaps. A type added here also needs a case with the same
    /// number in both switches. Without those cases, Serialize writes nothing for the type and
    /// Deserialize returns null.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes;
    /// <summary>
    /// Nothing is initialized per instance, since all shared data lives in the static table.
    /// </summary>
    public ProtoSerializer() {}
    /// <summary>
    /// Runs once before the class is first used, so the table is complete before GetKeyImpl can be
    /// called. Dictionary.Add throws if the same type is listed twice, which stops a duplicate
    /// registration at type initialization.
    /// </summary>
    static ProtoSerializer()
    {
        // A capacity of 22 matches the number of Add calls below, so the dictionary never has to
        // grow while it is being filled.
        knownTypes = new Dictionary<Type, int>(22);
        knownTypes.Add(typeof(FrameInfo), 0);
        knownTypes.Add(typeof(IngameResultCode), 1);
        knownTypes.Add(typeof(MessageFrameStart), 2);
        knownTypes.Add(typeof(MessageInput), 3);
        knownTypes.Add(typeof(IdleCheckRequest), 4);
        knownTypes.Add(typeof(LoginRequest), 5);
        knownTypes.Add(typeof(LoginResponse), 6);
        knownTypes.Add(typeof(MachineStatus), 7);
        knownTypes.Add(typeof(MachineStatusCode), 8);
        knownTypes.Add(typeof(MessageMachineStatusChanged), 9);
        knownTypes.Add(typeof(MessagePauseRequest), 10);
        knownTypes.Add(typeof(MessagePauseResponse), 11);
        knownTypes.Add(typeof(MessageResumeRequest), 12);
        knownTypes.Add(typeof(MessageResumeResponse), 13);
        knownTypes.Add(typeof(PauseStatusCode), 14);
        knownTypes.Add(typeof(PingRequest), 15);
        knownTypes.Add(typeof(PingResponse), 16);
        knownTypes.Add(typeof(PlayerInfo), 17);
        knownTypes.Add(typeof(PlayerJoinResponse), 18);
        knownTypes.Add(typeof(PlayerLeaveResponse), 19);
        knownTypes.Add(typeof(SystemResultCode), 20);
        knownTypes.Add(typeof(UploadGameState), 21);
    }
    /// <summary>
    /// Writes FrameInfo fields in field-number order and skips each one still at its default, so
    /// status 0 and null input arrays put nothing on the wire. For status 3 the output starts with
    /// tag byte 0x08 (field 1 shifted left three bits, wire type 0) followed by 0x03. An empty but
    /// non-null array is still written, as its tag and a length of 0.
    /// </summary>
    private static void Write(FrameInfo obj, ProtoWriter writer)
    {
        // Only an object whose runtime type is exactly FrameInfo is written, because only
        // FrameInfo's own fields are emitted here and a subclass's extra members would be dropped.
        // The same exact-type check opens every message Write below.
        if (obj.GetType() != typeof(FrameInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(FrameInfo), obj.GetType());
        var status = obj.status;
        if(status != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(status, writer); }
        var input1 = obj.input1;
        if(input1 != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteBytes(input1, writer); }
        var input2 = obj.input2;
        if(input2 != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteBytes(input2, writer); }
        // Re-emits any extension data the object holds, such as unknown fields stored by Read's
        // default branch. A message that is read and then written again therefore keeps fields
        // this code has no case for.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. If a
    /// FrameInfo is passed in, fields merge into it and absent fields keep their current values; if
    /// null is passed, an instance is created on the first field. Fields may arrive in any order,
    /// and a repeated scalar overwrites the earlier one: status 2 followed by status 5 leaves 5.
    /// </summary>
    private static FrameInfo Read(FrameInfo obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    // Creation waits for the first field so that a caller-supplied object is
                    // reused. NoteObject registers a new instance with the reader right after
                    // construction, before any field is assigned to it.
                    if(obj == null) { obj = new FrameInfo(); ProtoReader.NoteObject(obj, reader); } // status:int32
                    obj.status = reader.ReadInt32(); break;
                case 2:
                    if(obj == null) { obj = new FrameInfo(); ProtoReader.NoteObject(obj, reader); } // input1:bytes
                    // AppendBytes receives the current array, so a second field 2 in the same
                    // message extends input1 rather than replacing it. The non-null check keeps
                    // the existing array when nothing is returned.
                    var input1 = ProtoReader.AppendBytes(obj.input1, reader); if (input1 != null) obj.input1 = input1; break;
                case 3:
                    if(obj == null) { obj = new FrameInfo(); ProtoReader.NoteObject(obj, reader); } // input2:bytes
                    var input2 = ProtoReader.AppendBytes(obj.input2, reader); if (input2 != null) obj.input2 = input2; break;
                default:
                    if(obj == null) { obj = new FrameInfo(); ProtoReader.NoteObject(obj, reader); }
                    // Unknown field numbers are not discarded. They are handed to
                    // AppendExtensionData, which stores them on the object so that Write can emit
                    // them again.
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new FrameInfo(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a bare IngameResultCode as a field-1 varint, for the case where the enum itself is
    /// the top-level value under key 1. Success maps to wire 1. Any other value, including an
    /// arbitrary integer cast to the enum, reaches the default branch and ThrowEnumException.
    /// </summary>
    private static void Write(IngameResultCode value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); switch (value) {
            case IngameResultCode.Success: ProtoWriter.WriteInt32(1, writer); break;
            default: ProtoWriter.ThrowEnumException(writer, value); break;         }
    }
    /// <summary>
    /// Reads one int32 directly, with no field-header loop, and ignores the value parameter, so the
    /// result depends only on the wire number. Wire 1 gives Success, and every other number goes to
    /// ThrowEnumException.
    /// </summary>
    private static IngameResultCode Read(IngameResultCode value, ProtoReader reader) {
         var code = reader.ReadInt32();
            switch (code)
        {
            case 1: return IngameResultCode.Success;
            default: reader.ThrowEnumException(typeof(IngameResultCode), code); break;
        }
        
        // The switch's default branch ends in break, so C# needs a return after the switch; this
        // line supplies the enum's default on that path.
        return default(IngameResultCode);
    }
    /// <summary>
    /// Writes frame as a field-1 varint only when non-zero, and state as field-2 length-delimited
    /// bytes only when non-null. A frame of 0 with a null state therefore produces nothing but any
    /// extension data.
    /// </summary>
    private static void Write(MessageFrameStart obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessageFrameStart)) TypeModel.ThrowUnexpectedSubtype(typeof(MessageFrameStart), obj.GetType());
        var frame = obj.frame;
        if(frame != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(frame, writer); }
        var state = obj.state;
        if(state != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteBytes(state, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same merge-and-create pattern as the FrameInfo Read. Each field 1 seen
    /// overwrites frame, and state is built with AppendBytes starting from whatever array the
    /// object already holds.
    /// </summary>
    private static MessageFrameStart Read(MessageFrameStart obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MessageFrameStart(); ProtoReader.NoteObject(obj, reader); } // frame:int32
                    obj.frame = reader.ReadInt32(); break;
                case 2:
                    if(obj == null) { obj = new MessageFrameStart(); ProtoReader.NoteObject(obj, reader); } // state:bytes
                    // Passing obj.state in lets a state split across several field-2 entries come
                    // out as one joined array.
                    var state = ProtoReader.AppendBytes(obj.state, reader); if (state != null) obj.state = state; break;
                default:
                    if(obj == null) { obj = new MessageFrameStart(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessageFrameStart(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// MessageInput has a single bytes field. A null input writes no field, while a zero-length
    /// array writes tag 0x0A (field 1, wire type 2) followed by length 0.
    /// </summary>
    private static void Write(MessageInput obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessageInput)) TypeModel.ThrowUnexpectedSubtype(typeof(MessageInput), obj.GetType());
        var input = obj.input;
        if(input != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteBytes(input, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 into input through AppendBytes and sends every other field number to extension
    /// data.
    /// </summary>
    private static MessageInput Read(MessageInput obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MessageInput(); ProtoReader.NoteObject(obj, reader); } // input:bytes
                    var input = ProtoReader.AppendBytes(obj.input, reader); if (input != null) obj.input = input; break;
                default:
                    if(obj == null) { obj = new MessageInput(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessageInput(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// IdleCheckRequest has no fields, so after the exact-type check only stored extension data is
    /// written. An instance holding none encodes as an empty message.
    /// </summary>
    private static void Write(IdleCheckRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(IdleCheckRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(IdleCheckRequest), obj.GetType());
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// With no known fields there is no switch: every field header, whatever its number, is stored
    /// as extension data. An empty payload still returns a fresh instance.
    /// </summary>
    private static IdleCheckRequest Read(IdleCheckRequest obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            {
                    if(obj == null) { obj = new IdleCheckRequest(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new IdleCheckRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes accessCode whenever it is non-null, so an empty string still yields field 1 with
    /// length 0. gameId is skipped when it is either null or empty, and version is skipped when it
    /// is 0.
    /// </summary>
    private static void Write(LoginRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(LoginRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(LoginRequest), obj.GetType());
        var accessCode = obj.accessCode;
        if(accessCode != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(accessCode, writer); }
        var gameId = obj.gameId;
        if(gameId != null && gameId != "") { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(gameId, writer); }
        var version = obj.version;
        if(version != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(version, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Strings are assigned only when ReadString returns non-null, so reading a field can set a
    /// value but never clears one already held by a passed-in object. version takes the last field
    /// 3 seen.
    /// </summary>
    private static LoginRequest Read(LoginRequest obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new LoginRequest(); ProtoReader.NoteObject(obj, reader); } // accessCode:string
                    string accessCode = reader.ReadString(); if (accessCode != null) obj.accessCode = accessCode; break;
                case 2:
                    if(obj == null) { obj = new LoginRequest(); ProtoReader.NoteObject(obj, reader); } // gameId:string
                    string gameId = reader.ReadString(); if (gameId != null) obj.gameId = gameId; break;
                case 3:
                    if(obj == null) { obj = new LoginRequest(); ProtoReader.NoteObject(obj, reader); } // version:int32
                    obj.version = reader.ReadInt32(); break;
                default:
                    if(obj == null) { obj = new LoginRequest(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new LoginRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the eight LoginResponse fields in order from 1 to 8. Field 1 is unconditional. The
    /// rest are skipped at their defaults: null or empty strings, wattingSeconds 0, serverTime 0
    /// and a null machineStatus.
    /// </summary>
    private static void Write(LoginResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(LoginResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(LoginResponse), obj.GetType());
            // result is written even when false, so every encoded LoginResponse carries field 1. A
            // false value encodes as tag 0x08 followed by 0x00.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.result, writer);
        var cause = obj.cause;
        if(cause != null && cause != "") { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(cause, writer); }
        var playerId = obj.playerId;
        if(playerId != null && playerId != "") { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(playerId, writer); }
        var accessCode = obj.accessCode;
        if(accessCode != null && accessCode != "") { ProtoWriter.WriteFieldHeader(4, WireType.String, writer); ProtoWriter.WriteString(accessCode, writer); }
        var wattingSeconds = obj.wattingSeconds;
        if(wattingSeconds != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); ProtoWriter.WriteInt32(wattingSeconds, writer); }
        var serverTime = obj.serverTime;
        // serverTime is written as an int64 varint. Because a value of 0 is omitted, it looks the
        // same on the wire as an absent field, and a reader leaves the target object's serverTime
        // untouched.
        if(serverTime != default(long)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); ProtoWriter.WriteInt64(serverTime, writer); }
            var machineStatus = obj.machineStatus;
            if(machineStatus != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                // StartSubItem reserves a length prefix for field 7, and EndSubItem fills it in
                // once the nested MachineStatus has been written, so the token must be closed in
                // this order on the same writer. The Write call resolves to the MachineStatus
                // overload by static type.
                var token = ProtoWriter.StartSubItem(machineStatus, writer); Write(machineStatus, writer); ProtoWriter.EndSubItem(token, writer);
            }
        var reconnectToken = obj.reconnectToken;
        if(reconnectToken != null && reconnectToken != "") { ProtoWriter.WriteFieldHeader(8, WireType.String, writer); ProtoWriter.WriteString(reconnectToken, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads LoginResponse fields in any order, creating the object on the first field when none is
    /// passed in. Field 7 is the only nested message and recurses into Read(MachineStatus); every
    /// other known field is a scalar or string assigned directly.
    /// </summary>
    private static LoginResponse Read(LoginResponse obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // result:bool
                    // The last field 1 seen decides result; ReadBoolean decodes the varint that
                    // WriteBoolean produced.
                    obj.result = reader.ReadBoolean(); break;
                case 2:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // cause:string
                    string cause = reader.ReadString(); if (cause != null) obj.cause = cause; break;
                case 3:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // playerId:string
                    string playerId = reader.ReadString(); if (playerId != null) obj.playerId = playerId; break;
                case 4:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // accessCode:string
                    string accessCode = reader.ReadString(); if (accessCode != null) obj.accessCode = accessCode; break;
                case 5:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // wattingSeconds:int32
                    obj.wattingSeconds = reader.ReadInt32(); break;
                case 6:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // serverTime:int64
                    obj.serverTime = reader.ReadInt64(); break;
                case 7:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // machineStatus:MachineStatus
                    // The existing nested object is passed in, so a repeated field 7 merges into
                    // the same MachineStatus instead of replacing it.
                    // The token from StartSubItem limits the nested Read to the sub-message's
                    // bytes. EndSubItem must follow even when the nested read consumed nothing.
                    var token = ProtoReader.StartSubItem(reader); var machineStatus = Read(obj.machineStatus, reader); ProtoReader.EndSubItem(token, reader);
                    // The nested Read returns either the instance passed in or a new one.
                    // Assigning it back here is what attaches a newly created MachineStatus to the
                    // response.
                    if (machineStatus != null) obj.machineStatus = machineStatus; break;
                case 8:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); } // reconnectToken:string
                    string reconnectToken = reader.ReadString(); if (reconnectToken != null) obj.reconnectToken = reconnectToken; break;
                default:
                    if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new LoginResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Always writes status as field 1, translating each MachineStatusCode member to a wire number
    /// from 1 to 6, then writes owner as field 2 when it is neither null nor empty. The wire
    /// numbers come from this switch, not from the enum's own values, so renumbering the enum
    /// members would not change the encoding.
    /// </summary>
    private static void Write(MachineStatus obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MachineStatus)) TypeModel.ThrowUnexpectedSubtype(typeof(MachineStatus), obj.GetType());
            // status has no default-skip, so an encoded MachineStatus always has field 1. For
            // Paused the bytes are 0x08 followed by 0x06.
            var status = obj.status; // enum:MachineStatusCode
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (status)
            {
                case MachineStatusCode.Matching:  ProtoWriter.WriteInt32(1, writer); break;
                case MachineStatusCode.Gameing:   ProtoWriter.WriteInt32(2, writer); break;
                case MachineStatusCode.Idle:      ProtoWriter.WriteInt32(3, writer); break;
                case MachineStatusCode.Waiting:   ProtoWriter.WriteInt32(4, writer); break;
                case MachineStatusCode.Reconnect: ProtoWriter.WriteInt32(5, writer); break;
                case MachineStatusCode.Paused:    ProtoWriter.WriteInt32(6, writer); break;
                // Any value without a case here, such as an arbitrary integer cast to the enum,
                // goes to ThrowEnumException instead of being written.
                default: ProtoWriter.ThrowEnumException(writer, status); break;
            }
        var owner = obj.owner;
        if(owner != null && owner != "") { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(owner, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads MachineStatus fields and maps the wire number in field 1 back to an enum member using
    /// the inverse of Write's switch. The two switches must change together, or values will not
    /// round-trip.
    /// </summary>
    private static MachineStatus Read(MachineStatus obj, ProtoReader reader) {
        // The inner switch sets this local, which is then copied to obj.status in the same case.
        MachineStatusCode status = default(MachineStatusCode);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MachineStatus(); ProtoReader.NoteObject(obj, reader); }
                    // Reads the raw varint as int32. For example, wire 4 becomes Waiting, while
                    // wire 0 or 7 falls to the default branch.
                    var code = reader.ReadInt32();
                    switch (code)
                    {
                        case 1: status = MachineStatusCode.Matching; break;
                        case 2: status = MachineStatusCode.Gameing; break;
                        case 3: status = MachineStatusCode.Idle; break;
                        case 4: status = MachineStatusCode.Waiting; break;
                        case 5: status = MachineStatusCode.Reconnect; break;
                        case 6: status = MachineStatusCode.Paused; break;
                        default: reader.ThrowEnumException(typeof(MachineStatusCode), code); break;
                    }
                    obj.status = status; break;
                case 2:
                    if(obj == null) { obj = new MachineStatus(); ProtoReader.NoteObject(obj, reader); } // owner:string
                    string owner = reader.ReadString(); if (owner != null) obj.owner = owner; break;
                default:
                    if(obj == null) { obj = new MachineStatus(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MachineStatus(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Top-level encoder for a bare MachineStatusCode under key 8. It wraps the value as field 1
    /// using the same numbers 1 to 6 used inside MachineStatus.
    /// </summary>
    private static void Write(MachineStatusCode value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); switch (value) {
            case MachineStatusCode.Matching:  ProtoWriter.WriteInt32(1, writer); break;
            case MachineStatusCode.Gameing:   ProtoWriter.WriteInt32(2, writer); break;
            case MachineStatusCode.Idle:      ProtoWriter.WriteInt32(3, writer); break;
            case MachineStatusCode.Waiting:   ProtoWriter.WriteInt32(4, writer); break;
            case MachineStatusCode.Reconnect: ProtoWriter.WriteInt32(5, writer); break;
            case MachineStatusCode.Paused:    ProtoWriter.WriteInt32(6, writer); break;
            default: ProtoWriter.ThrowEnumException(writer, value); break;         }
    }
    /// <summary>
    /// Reads one int32 without a field header and maps 1 to 6 back to members; the incoming value
    /// is never consulted. result starts at the enum default so it is definitely assigned on the
    /// default branch, which only breaks.
    /// </summary>
    private static MachineStatusCode Read(MachineStatusCode value, ProtoReader reader) {
        MachineStatusCode result = default(MachineStatusCode);
        var code = reader.ReadInt32();
        switch (code)
        {
            case 1: result = MachineStatusCode.Matching; break;
            case 2: result = MachineStatusCode.Gameing; break;
            case 3: result = MachineStatusCode.Idle; break;
            case 4: result = MachineStatusCode.Waiting; break;
            case 5: result = MachineStatusCode.Reconnect; break;
            case 6: result = MachineStatusCode.Paused; break;
            default: reader.ThrowEnumException(typeof(MachineStatusCode), code); break;
        }
         return result;
    }
    /// <summary>
    /// Writes the nested MachineStatus as a length-delimited field 1 and nothing else apart from
    /// extension data. A null status leaves the message empty.
    /// </summary>
    private static void Write(MessageMachineStatusChanged obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessageMachineStatusChanged)) TypeModel.ThrowUnexpectedSubtype(typeof(MessageMachineStatusChanged), obj.GetType());
            var status = obj.status;
            if(status != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(status, writer); Write(status, writer); ProtoWriter.EndSubItem(token, writer);
            }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 through Read(MachineStatus) inside a sub-item, passing the existing status so
    /// that repeated field-1 entries merge into one object.
    /// </summary>
    private static MessageMachineStatusChanged Read(MessageMachineStatusChanged obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MessageMachineStatusChanged(); ProtoReader.NoteObject(obj, reader); } // status:MachineStatus
                    var token = ProtoReader.StartSubItem(reader); var status = Read(obj.status, reader); ProtoReader.EndSubItem(token, reader);
                    if (status != null) obj.status = status; break;
                default:
                    if(obj == null) { obj = new MessageMachineStatusChanged(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessageMachineStatusChanged(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Always writes status as field 1, with Pause as 1 and Resume as 2; this is the same mapping
    /// Write(PauseStatusCode) uses.
    /// </summary>
    private static void Write(MessagePauseRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessagePauseRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(MessagePauseRequest), obj.GetType());
            var status = obj.status; // enum:PauseStatusCode
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (status)
            {
                case PauseStatusCode.Pause:  ProtoWriter.WriteInt32(1, writer); break;
                case PauseStatusCode.Resume: ProtoWriter.WriteInt32(2, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, status); break;
            }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes status with the inverse of Write's mapping. The local starts at the enum default and
    /// is overwritten by the inner switch before it is stored.
    /// </summary>
    private static MessagePauseRequest Read(MessagePauseRequest obj, ProtoReader reader) {
        PauseStatusCode status = default(PauseStatusCode);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MessagePauseRequest(); ProtoReader.NoteObject(obj, reader); }
                    var code = reader.ReadInt32();
                    switch (code)
                    {
                        case 1: status = PauseStatusCode.Pause; break;
                        case 2: status = PauseStatusCode.Resume; break;
                        default: reader.ThrowEnumException(typeof(PauseStatusCode), code); break;
                    }
                    obj.status = status; break;
                default:
                    if(obj == null) { obj = new MessagePauseRequest(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessagePauseRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Always writes status as field 1, then player as field 2 and machineStatus as field 3, each
    /// as a length-prefixed sub-message when non-null. Each sub-item has its own token, and each
    /// token is ended before the next field header is written.
    /// </summary>
    private static void Write(MessagePauseResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessagePauseResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(MessagePauseResponse), obj.GetType());
            var status = obj.status; // enum:PauseStatusCode
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (status)
            {
                case PauseStatusCode.Pause:  ProtoWriter.WriteInt32(1, writer); break;
                case PauseStatusCode.Resume: ProtoWriter.WriteInt32(2, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, status); break;
            }
            var player = obj.player;
            if(player != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // The Write call resolves to the PlayerInfo overload, so player's own fields are
                // written inside this sub-item's length prefix.
                var playerToken = ProtoWriter.StartSubItem(player, writer); Write(player, writer); ProtoWriter.EndSubItem(playerToken, writer);
            }
            var machineStatus = obj.machineStatus;
            if(machineStatus != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var statusToken = ProtoWriter.StartSubItem(machineStatus, writer); Write(machineStatus, writer); ProtoWriter.EndSubItem(statusToken, writer);
            }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads status, player and machineStatus in any order. Each nested field opens a sub-item,
    /// recurses with the object's current value and closes the sub-item before the loop reads the
    /// next header.
    /// </summary>
    private static MessagePauseResponse Read(MessagePauseResponse obj, ProtoReader reader) {
        PauseStatusCode status = default(PauseStatusCode);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MessagePauseResponse(); ProtoReader.NoteObject(obj, reader); }
                    var code = reader.ReadInt32();
                    switch (code)
                    {
                        case 1: status = PauseStatusCode.Pause; break;
                        case 2: status = PauseStatusCode.Resume; break;
                        default: reader.ThrowEnumException(typeof(PauseStatusCode), code); break;
                    }
                    obj.status = status; break;
                case 2:
                    if(obj == null) { obj = new MessagePauseResponse(); ProtoReader.NoteObject(obj, reader); } // player:PlayerInfo
                    // Reusing obj.player lets two field-2 entries merge. For example, one carrying
                    // only playerId and another carrying only playerName produce a single
                    // PlayerInfo with both values.
                    var playerToken = ProtoReader.StartSubItem(reader); var player = Read(obj.player, reader); ProtoReader.EndSubItem(playerToken, reader);
                    if (player != null) obj.player = player; break;
                case 3:
                    if(obj == null) { obj = new MessagePauseResponse(); ProtoReader.NoteObject(obj, reader); } // machineStatus:MachineStatus
                    var statusToken = ProtoReader.StartSubItem(reader); var machineStatus = Read(obj.machineStatus, reader); ProtoReader.EndSubItem(statusToken, reader);
                    if (machineStatus != null) obj.machineStatus = machineStatus; break;
                default:
                    if(obj == null) { obj = new MessagePauseResponse(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessagePauseResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// MessageResumeRequest has no fields, so, as with IdleCheckRequest, its output consists only
    /// of stored extension data.
    /// </summary>
    private static void Write(MessageResumeRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessageResumeRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(MessageResumeRequest), obj.GetType());
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// No field numbers are known, so every field header goes to extension data. The object is
    /// still created on the first header, or at the end if there are none.
    /// </summary>
    private static MessageResumeRequest Read(MessageResumeRequest obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            {
                    if(obj == null) { obj = new MessageResumeRequest(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessageResumeRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes player as field 1 and machineStatus as field 2, both as optional sub-messages.
    /// MessagePauseResponse carries the same two values as fields 2 and 3, so the two layouts
    /// differ by one field number.
    /// </summary>
    private static void Write(MessageResumeResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MessageResumeResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(MessageResumeResponse), obj.GetType());
            var player = obj.player;
            if(player != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var playerToken = ProtoWriter.StartSubItem(player, writer); Write(player, writer); ProtoWriter.EndSubItem(playerToken, writer);
            }
            var machineStatus = obj.machineStatus;
            if(machineStatus != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var statusToken = ProtoWriter.StartSubItem(machineStatus, writer); Write(machineStatus, writer); ProtoWriter.EndSubItem(statusToken, writer);
            }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads player from field 1 and machineStatus from field 2, merging each into the object's
    /// existing nested instance.
    /// </summary>
    private static MessageResumeResponse Read(MessageResumeResponse obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new MessageResumeResponse(); ProtoReader.NoteObject(obj, reader); } // player:PlayerInfo
                    var playerToken = ProtoReader.StartSubItem(reader); var player = Read(obj.player, reader); ProtoReader.EndSubItem(playerToken, reader);
                    if (player != null) obj.player = player; break;
                case 2:
                    if(obj == null) { obj = new MessageResumeResponse(); ProtoReader.NoteObject(obj, reader); } // machineStatus:MachineStatus
                    var statusToken = ProtoReader.StartSubItem(reader); var machineStatus = Read(obj.machineStatus, reader); ProtoReader.EndSubItem(statusToken, reader);
                    if (machineStatus != null) obj.machineStatus = machineStatus; break;
                default:
                    if(obj == null) { obj = new MessageResumeResponse(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new MessageResumeResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Top-level encoder for a bare PauseStatusCode under key 14, written as field 1: Pause is 1,
    /// Resume is 2, and any other value throws.
    /// </summary>
    private static void Write(PauseStatusCode value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); switch (value) {
            case PauseStatusCode.Pause:  ProtoWriter.WriteInt32(1, writer); break;
            case PauseStatusCode.Resume: ProtoWriter.WriteInt32(2, writer); break;
            default: ProtoWriter.ThrowEnumException(writer, value); break;         }
    }
    /// <summary>
    /// Reads one int32 and returns the matching member directly. The trailing return exists because
    /// the default branch breaks out of the switch, so C# requires one.
    /// </summary>
    private static PauseStatusCode Read(PauseStatusCode value, ProtoReader reader) {
         var code = reader.ReadInt32();
            switch (code)
        {
            case 1: return PauseStatusCode.Pause;
            case 2: return PauseStatusCode.Resume;
            default: reader.ThrowEnumException(typeof(PauseStatusCode), code); break;
        }
        
        return default(PauseStatusCode);
    }
    /// <summary>
    /// Writes payload as field 1 when it is neither null nor empty, and index as a field-2 int64
    /// varint when non-zero. PingResponse uses the identical layout, so copying payload and index
    /// from one to the other gives the same field bytes.
    /// </summary>
    private static void Write(PingRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PingRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(PingRequest), obj.GetType());
        var payload = obj.payload;
        if(payload != null && payload != "") { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(payload, writer); }
        var index = obj.index;
        if(index != default(long)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt64(index, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads payload and index. A missing field 2 leaves index untouched, and a missing or null
    /// payload leaves payload untouched.
    /// </summary>
    private static PingRequest Read(PingRequest obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new PingRequest(); ProtoReader.NoteObject(obj, reader); } // payload:string
                    string payload = reader.ReadString(); if (payload != null) obj.payload = payload; break;
                case 2:
                    if(obj == null) { obj = new PingRequest(); ProtoReader.NoteObject(obj, reader); } // index:int64
                    obj.index = reader.ReadInt64(); break;
                default:
                    if(obj == null) { obj = new PingRequest(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new PingRequest(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Uses the same layout as PingRequest: payload at field 1, skipped when null or empty, and
    /// index at field 2, skipped at 0.
    /// </summary>
    private static void Write(PingResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PingResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(PingResponse), obj.GetType());
        var payload = obj.payload;
        if(payload != null && payload != "") { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(payload, writer); }
        var index = obj.index;
        if(index != default(long)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt64(index, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the PingRequest Read, assigning payload from field 1 and the last index seen in
    /// field 2.
    /// </summary>
    private static PingResponse Read(PingResponse obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new PingResponse(); ProtoReader.NoteObject(obj, reader); } // payload:string
                    string payload = reader.ReadString(); if (payload != null) obj.payload = payload; break;
                case 2:
                    if(obj == null) { obj = new PingResponse(); ProtoReader.NoteObject(obj, reader); } // index:int64
                    obj.index = reader.ReadInt64(); break;
                default:
                    if(obj == null) { obj = new PingResponse(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new PingResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes playerId whenever it is non-null, including an empty string, while playerName and
    /// avatar are skipped when null or empty. PlayerInfo is written as a nested sub-message of the
    /// pause, resume, join and leave messages, or at top level under key 17.
    /// </summary>
    private static void Write(PlayerInfo obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerInfo), obj.GetType());
        var playerId = obj.playerId;
        if(playerId != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(playerId, writer); }
        var playerName = obj.playerName;
        if(playerName != null && playerName != "") { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(playerName, writer); }
        var avatar = obj.avatar;
        if(avatar != null && avatar != "") { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(avatar, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the three string fields. Each assignment happens only on a non-null read, so a
    /// passed-in PlayerInfo keeps its values for any fields absent from the input.
    /// </summary>
    private static PlayerInfo Read(PlayerInfo obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new PlayerInfo(); ProtoReader.NoteObject(obj, reader); } // playerId:string
                    string playerId = reader.ReadString(); if (playerId != null) obj.playerId = playerId; break;
                case 2:
                    if(obj == null) { obj = new PlayerInfo(); ProtoReader.NoteObject(obj, reader); } // playerName:string
                    string playerName = reader.ReadString(); if (playerName != null) obj.playerName = playerName; break;
                case 3:
                    if(obj == null) { obj = new PlayerInfo(); ProtoReader.NoteObject(obj, reader); } // avatar:string
                    string avatar = reader.ReadString(); if (avatar != null) obj.avatar = avatar; break;
                default:
                    if(obj == null) { obj = new PlayerInfo(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new PlayerInfo(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// PlayerJoinResponse, PlayerLeaveResponse and MessageResumeResponse share this layout: player
    /// as field 1 and machineStatus as field 2, each written only when non-null.
    /// </summary>
    private static void Write(PlayerJoinResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerJoinResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerJoinResponse), obj.GetType());
            var player = obj.player;
            if(player != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var playerToken = ProtoWriter.StartSubItem(player, writer); Write(player, writer); ProtoWriter.EndSubItem(playerToken, writer);
            }
            var machineStatus = obj.machineStatus;
            if(machineStatus != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var statusToken = ProtoWriter.StartSubItem(machineStatus, writer); Write(machineStatus, writer); ProtoWriter.EndSubItem(statusToken, writer);
            }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the player and machineStatus sub-messages. The outer loop continues after each
    /// EndSubItem, so unknown fields that follow a sub-message are still sent to extension data.
    /// </summary>
    private static PlayerJoinResponse Read(PlayerJoinResponse obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new PlayerJoinResponse(); ProtoReader.NoteObject(obj, reader); } // player:PlayerInfo
                    var playerToken = ProtoReader.StartSubItem(reader); var player = Read(obj.player, reader); ProtoReader.EndSubItem(playerToken, reader);
                    if (player != null) obj.player = player; break;
                case 2:
                    if(obj == null) { obj = new PlayerJoinResponse(); ProtoReader.NoteObject(obj, reader); } // machineStatus:MachineStatus
                    var statusToken = ProtoReader.StartSubItem(reader); var machineStatus = Read(obj.machineStatus, reader); ProtoReader.EndSubItem(statusToken, reader);
                    if (machineStatus != null) obj.machineStatus = machineStatus; break;
                default:
                    if(obj == null) { obj = new PlayerJoinResponse(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new PlayerJoinResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the same two optional sub-messages as PlayerJoinResponse, at the same field numbers,
    /// so the two messages encode identically apart from their type.
    /// </summary>
    private static void Write(PlayerLeaveResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PlayerLeaveResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerLeaveResponse), obj.GetType());
            var player = obj.player;
            if(player != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var playerToken = ProtoWriter.StartSubItem(player, writer); Write(player, writer); ProtoWriter.EndSubItem(playerToken, writer);
            }
            var machineStatus = obj.machineStatus;
            if(machineStatus != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var statusToken = ProtoWriter.StartSubItem(machineStatus, writer); Write(machineStatus, writer); ProtoWriter.EndSubItem(statusToken, writer);
            }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 as PlayerInfo and field 2 as MachineStatus, each inside its own sub-item, and
    /// sends any other field number to extension data.
    /// </summary>
    private static PlayerLeaveResponse Read(PlayerLeaveResponse obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new PlayerLeaveResponse(); ProtoReader.NoteObject(obj, reader); } // player:PlayerInfo
                    var playerToken = ProtoReader.StartSubItem(reader); var player = Read(obj.player, reader); ProtoReader.EndSubItem(playerToken, reader);
                    if (player != null) obj.player = player; break;
                case 2:
                    if(obj == null) { obj = new PlayerLeaveResponse(); ProtoReader.NoteObject(obj, reader); } // machineStatus:MachineStatus
                    var statusToken = ProtoReader.StartSubItem(reader); var machineStatus = Read(obj.machineStatus, reader); ProtoReader.EndSubItem(statusToken, reader);
                    if (machineStatus != null) obj.machineStatus = machineStatus; break;
                default:
                    if(obj == null) { obj = new PlayerLeaveResponse(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new PlayerLeaveResponse(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Top-level encoder for SystemResultCode under key 20: Success is 1 and the error members are
    /// -1 to -8. Negative numbers go through WriteInt32, which in protobuf's int32 varint encoding
    /// sign-extends them to 64 bits. Each therefore takes ten bytes after the tag instead of one.
    /// </summary>
    private static void Write(SystemResultCode value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); switch (value) {
            case SystemResultCode.Success:              ProtoWriter.WriteInt32( 1, writer); break;
            case SystemResultCode.ServerError:          ProtoWriter.WriteInt32(-1, writer); break;
            case SystemResultCode.NeedLogin:            ProtoWriter.WriteInt32(-2, writer); break;
            case SystemResultCode.InvalidAccessCode:    ProtoWriter.WriteInt32(-3, writer); break;
            case SystemResultCode.NotMatching:          ProtoWriter.WriteInt32(-4, writer); break;
            case SystemResultCode.NotGameing:           ProtoWriter.WriteInt32(-5, writer); break;
            case SystemResultCode.NotPlayerOwner:       ProtoWriter.WriteInt32(-6, writer); break;
            case SystemResultCode.NotSupport:           ProtoWriter.WriteInt32(-7, writer); break;
            case SystemResultCode.Closed:               ProtoWriter.WriteInt32(-8, writer); break;
            default: ProtoWriter.ThrowEnumException(writer, value); break;         }
    }
    /// <summary>
    /// Inverse of the SystemResultCode writer: 1 and -1 to -8 map back to members, while 0, 2 or
    /// any other number goes to ThrowEnumException.
    /// </summary>
    private static SystemResultCode Read(SystemResultCode value, ProtoReader reader) {
         var code = reader.ReadInt32();
            switch (code)
        {
            case 1: return SystemResultCode.Success;
            case -1: return SystemResultCode.ServerError;
            case -2: return SystemResultCode.NeedLogin;
            case -3: return SystemResultCode.InvalidAccessCode;
            case -4: return SystemResultCode.NotMatching;
            case -5: return SystemResultCode.NotGameing;
            case -6: return SystemResultCode.NotPlayerOwner;
            case -7: return SystemResultCode.NotSupport;
            case -8: return SystemResultCode.Closed;
            default: reader.ThrowEnumException(typeof(SystemResultCode), code); break;
        }
        
        return default(SystemResultCode);
    }
    /// <summary>
    /// Always writes frame as field 1, even when it is 0, whereas MessageFrameStart omits a zero
    /// frame. state is then written as field-2 bytes when non-null.
    /// </summary>
    private static void Write(UploadGameState obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(UploadGameState)) TypeModel.ThrowUnexpectedSubtype(typeof(UploadGameState), obj.GetType());
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.frame, writer);
        var state = obj.state;
        if(state != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteBytes(state, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads frame and state with the same merge rules as MessageFrameStart: frame takes the last
    /// field 1 seen, and state is appended across repeated field-2 entries.
    /// </summary>
    private static UploadGameState Read(UploadGameState obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(obj == null) { obj = new UploadGameState(); ProtoReader.NoteObject(obj, reader); } // frame:int32
                    obj.frame = reader.ReadInt32(); break;
                case 2:
                    if(obj == null) { obj = new UploadGameState(); ProtoReader.NoteObject(obj, reader); } // state:bytes
                    var state = ProtoReader.AppendBytes(obj.state, reader); if (state != null) obj.state = state; break;
                default:
                    if(obj == null) { obj = new UploadGameState(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj); break;
            }
        // A message with no fields still yields a new object.
        if(obj == null) { obj = new UploadGameState(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Returns the key registered for a type in knownTypes, or -1 when the type is not listed.
    /// Lookup is by exact Type, so a subclass of a listed message gets -1. For example,
    /// typeof(PingRequest) gives 15, which Serialize and Deserialize route to the PingRequest
    /// overloads.
    /// </summary>
    protected override int GetKeyImpl(Type type) {        int key;
        if (knownTypes.TryGetValue(type, out key)) { return key; }
        return -1;
    }
    /// <summary>
    /// Dispatches on the key, casting value to the type registered under that key; the cast throws
    /// InvalidCastException if value is some other type. A key with no case falls through and
    /// writes nothing.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest) { switch (key) {
        case 0: Write((FrameInfo)value, dest); break;
        case 1: Write((IngameResultCode)value, dest); break;
        case 2: Write((MessageFrameStart)value, dest); break;
        case 3: Write((MessageInput)value, dest); break;
        case 4: Write((IdleCheckRequest)value, dest); break;
        case 5: Write((LoginRequest)value, dest); break;
        case 6: Write((LoginResponse)value, dest); break;
        case 7: Write((MachineStatus)value, dest); break;
        case 8: Write((MachineStatusCode)value, dest); break;
        case 9: Write((MessageMachineStatusChanged)value, dest); break;
        case 10: Write((MessagePauseRequest)value, dest); break;
        case 11: Write((MessagePauseResponse)value, dest); break;
        case 12: Write((MessageResumeRequest)value, dest); break;
        case 13: Write((MessageResumeResponse)value, dest); break;
        case 14: Write((PauseStatusCode)value, dest); break;
        case 15: Write((PingRequest)value, dest); break;
        case 16: Write((PingResponse)value, dest); break;
        case 17: Write((PlayerInfo)value, dest); break;
        case 18: Write((PlayerJoinResponse)value, dest); break;
        case 19: Write((PlayerLeaveResponse)value, dest); break;
        case 20: Write((SystemResultCode)value, dest); break;
        case 21: Write((UploadGameState)value, dest); break;
        } // switch
    }
    /// <summary>
    /// Returns the object read for a key. Message keys cast value and call Read, which merges into
    /// it or creates a new instance when value is null. The four enum keys go through helper
    /// methods, because a null object cannot be unboxed to an enum. Any key without a case returns
    /// null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source) { switch (key) {
        case 0: return Read((FrameInfo)value, source);
        case 1: return ReadIngameResultCode(value, source);
        case 2: return Read((MessageFrameStart)value, source);
        case 3: return Read((MessageInput)value, source);
        case 4: return Read((IdleCheckRequest)value, source);
        case 5: return Read((LoginRequest)value, source);
        case 6: return Read((LoginResponse)value, source);
        case 7: return Read((MachineStatus)value, source);
        case 8: return ReadMachineStatusCode(value, source);
        case 9: return Read((MessageMachineStatusChanged)value, source);
        case 10: return Read((MessagePauseRequest)value, source);
        case 11: return Read((MessagePauseResponse)value, source);
        case 12: return Read((MessageResumeRequest)value, source);
        case 13: return Read((MessageResumeResponse)value, source);
        case 14: return ReadPauseStatusCode(value, source);
        case 15: return Read((PingRequest)value, source);
        case 16: return Read((PingResponse)value, source);
        case 17: return Read((PlayerInfo)value, source);
        case 18: return Read((PlayerJoinResponse)value, source);
        case 19: return Read((PlayerLeaveResponse)value, source);
        case 20: return ReadSystemResultCode(value, source);
        case 21: return Read((UploadGameState)value, source);
    } return null;
}
    /// <summary>
    /// Unboxes value when present and otherwise passes the enum default. Read(IngameResultCode)
    /// ignores this argument, so both branches give the same result for the same input bytes.
    /// </summary>
    internal static object ReadIngameResultCode(object value, ProtoReader reader) {
        if (value != null) return Read((IngameResultCode)value, reader);
        return Read(default(IngameResultCode), reader);
    }
    /// <summary>
    /// Same null guard as ReadIngameResultCode, for MachineStatusCode under key 8.
    /// </summary>
    internal static object ReadMachineStatusCode(object value, ProtoReader reader) {
        if (value != null) return Read((MachineStatusCode)value, reader);
        return Read(default(MachineStatusCode), reader);
    }
    /// <summary>
    /// Same null guard for PauseStatusCode under key 14. The unboxed value is not used by Read, so
    /// only the wire number decides the result.
    /// </summary>
    internal static object ReadPauseStatusCode(object value, ProtoReader reader) {
        if (value != null) return Read((PauseStatusCode)value, reader);
        return Read(default(PauseStatusCode), reader);
    }
    /// <summary>
    /// Same null guard for SystemResultCode under key 20. The returned member is boxed again as
    /// object for Deserialize.
    /// </summary>
    internal static object ReadSystemResultCode(object value, ProtoReader reader) {
        if (value != null) return Read((SystemResultCode)value, reader);
        return Read(default(SystemResultCode), reader);
    }
}
