/*
 * Checks ProtoSerializer against the message classes by writing values to byte arrays and reading
 * them back, in places comparing exact bytes to pin down field numbers and wire types. Write, Read
 * and RoundTrip all go through one static serializer. Further facts cover unknown-field
 * preservation, a required status, enums written alone as field 1, and the exceptions for unmapped
 * enum values and unlisted types.
 */
using proto.msg_ingame;
using proto.msg_system;
using ProtoBuf;
using System;
using System.IO;
using Xunit;

public class ProtoSerializerTests
{
    private static readonly ProtoSerializer model = new ProtoSerializer();

    private static byte[] Write(object value)
    {
        var stream = new MemoryStream();
        model.Serialize(stream, value);
        // ToArray returns the whole buffer whatever Position is, so no rewind is needed, and Read
        // wraps the bytes in a new stream at position 0.
        return stream.ToArray();
    }
    private static T Read<T>(byte[] data)
    {
        return (T)model.Deserialize(new MemoryStream(data), null, typeof(T));
    }
    private static T RoundTrip<T>(T value)
    {
        return Read<T>(Write(value));
    }

    /// <summary>
    /// A subclass the serializer is not told about, although its base type is known.
    /// </summary>
    public class SubStatus : MachineStatus {}
    public class Unlisted {}

    [Fact]
    public void InGameFramesRoundTripAndJoinRepeatedBytes()
    {
        // Assert.Empty fails on null, so input2 must come back as a non-null empty array.
        var info = RoundTrip(new FrameInfo { status = 3, input1 = new byte[] { 1, 2 }, input2 = new byte[0] });
        Assert.Equal(3, info.status);
        Assert.Equal(new byte[] { 1, 2 }, info.input1);
        Assert.Empty(info.input2);
        var start = RoundTrip(new MessageFrameStart { frame = 42, state = new byte[] { 9 } });
        Assert.Equal(42, start.frame);
        Assert.Equal(new byte[] { 9 }, start.state);
        // Field 1 twice, with 2 and then 1 bytes, reads as one 3-byte input.
        var input = Read<MessageInput>(new byte[] { 0x0A, 2, 1, 2, 0x0A, 1, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, input.input);
        // An empty UploadGameState still writes frame as field 1 with value 0, while an empty
        // MessageFrameStart writes nothing.
        Assert.Equal(new byte[] { 0x08, 0 }, Write(new UploadGameState()));
        Assert.Empty(Write(new MessageFrameStart()));
        var upload = RoundTrip(new UploadGameState { frame = 7, state = new byte[] { 4, 5 } });
        Assert.Equal(7, upload.frame);
        Assert.Equal(new byte[] { 4, 5 }, upload.state);
    }

    [Fact]
    public void LoginRequestAndResponseRoundTrip()
    {
        var request = RoundTrip(new LoginRequest { accessCode = "code", gameId = "game", version = 12 });
        Assert.Equal("code", request.accessCode);
        Assert.Equal("game", request.gameId);
        Assert.Equal(12, request.version);
        var response = RoundTrip(new LoginResponse
        {
            result = true, cause = "ok", playerId = "p1", accessCode = "code", wattingSeconds = 30,
            serverTime = 1700000000123L, reconnectToken = "token",
            machineStatus = new MachineStatus { status = MachineStatusCode.Waiting, owner = "p1" },
        });
        Assert.True(response.result);
        Assert.Equal("ok", response.cause);
        Assert.Equal("p1", response.playerId);
        Assert.Equal("code", response.accessCode);
        Assert.Equal(30, response.wattingSeconds);
        Assert.Equal(1700000000123L, response.serverTime);
        Assert.Equal("token", response.reconnectToken);
        Assert.Equal(MachineStatusCode.Waiting, response.machineStatus.status);
        Assert.Equal("p1", response.machineStatus.owner);
    }

    [Fact]
    public void KeepAliveMessagesRoundTrip()
    {
        // 5000000000 exceeds the int range, so this checks that index travels as a full 64-bit
        // value.
        var ping = RoundTrip(new PingRequest { payload = "hi", index = 5000000000L });
        Assert.Equal("hi", ping.payload);
        Assert.Equal(5000000000L, ping.index);
        var pong = RoundTrip(new PingResponse { payload = "hi", index = 2 });
        Assert.Equal("hi", pong.payload);
        Assert.Equal(2, pong.index);
        // A message with no fields writes zero bytes, and zero bytes still read back as an
        // instance.
        Assert.Empty(Write(new IdleCheckRequest()));
        Assert.NotNull(Read<IdleCheckRequest>(new byte[0]));
    }

    [Fact]
    public void MachineStatusRoundTrips()
    {
        var status = RoundTrip(new MachineStatus { status = MachineStatusCode.Gameing, owner = "p2" });
        Assert.Equal(MachineStatusCode.Gameing, status.status);
        Assert.Equal("p2", status.owner);
        var changed = RoundTrip(new MessageMachineStatusChanged { status = new MachineStatus { status = MachineStatusCode.Paused } });
        Assert.Equal(MachineStatusCode.Paused, changed.status.status);
        // owner was never set, so it must still be null after the round trip.
        Assert.Null(changed.status.owner);
    }

    [Fact]
    public void PauseAndResumeUseTheirFieldNumbers()
    {
        var player = new PlayerInfo { playerId = "a" };
        var paused = new MachineStatus { status = MachineStatusCode.Paused };
        Assert.Equal(new byte[] { 0x08, 1 }, Write(new MessagePauseRequest { status = PauseStatusCode.Pause }));
        Assert.Equal(PauseStatusCode.Resume, RoundTrip(new MessagePauseRequest { status = PauseStatusCode.Resume }).status);
        var pauseBytes = Write(new MessagePauseResponse { status = PauseStatusCode.Resume, player = player, machineStatus = paused });
        // Expected layout: status as field 1 with value 2; player as field 2 with a 3-byte body
        // holding playerId "a" as field 1; machineStatus as field 3 with a 2-byte body holding
        // status 6.
        Assert.Equal(new byte[] { 0x08, 2, 0x12, 3, 0x0A, 1, (byte)'a', 0x1A, 2, 0x08, 6 }, pauseBytes);
        var pause = Read<MessagePauseResponse>(pauseBytes);
        Assert.Equal(PauseStatusCode.Resume, pause.status);
        Assert.Equal("a", pause.player.playerId);
        Assert.Equal(MachineStatusCode.Paused, pause.machineStatus.status);
        Assert.NotNull(RoundTrip(new MessageResumeRequest()));
        var resumeBytes = Write(new MessageResumeResponse { player = player, machineStatus = paused });
        // Here player is field 1 and machineStatus is field 2, with no status field ahead of them.
        Assert.Equal(new byte[] { 0x0A, 3, 0x0A, 1, (byte)'a', 0x12, 2, 0x08, 6 }, resumeBytes);
        var resume = Read<MessageResumeResponse>(resumeBytes);
        Assert.Equal("a", resume.player.playerId);
        Assert.Equal(MachineStatusCode.Paused, resume.machineStatus.status);
    }

    [Fact]
    public void PlayerJoinAndLeaveRoundTrip()
    {
        var info = RoundTrip(new PlayerInfo { playerId = "id", playerName = "name", avatar = "av" });
        Assert.Equal("id", info.playerId);
        Assert.Equal("name", info.playerName);
        Assert.Equal("av", info.avatar);
        var join = RoundTrip(new PlayerJoinResponse { player = info, machineStatus = new MachineStatus { status = MachineStatusCode.Matching } });
        Assert.Equal("name", join.player.playerName);
        Assert.Equal(MachineStatusCode.Matching, join.machineStatus.status);
        var leave = RoundTrip(new PlayerLeaveResponse { player = info, machineStatus = new MachineStatus { status = MachineStatusCode.Idle } });
        Assert.Equal("av", leave.player.avatar);
        Assert.Equal(MachineStatusCode.Idle, leave.machineStatus.status);
    }

    [Fact]
    public void CodesAreWrittenAsFieldOne()
    {
        // An enum written alone is wrapped as field 1 with varint wire type (tag 0x08).
        Assert.Equal(new byte[] { 0x08, 1 }, Write(IngameResultCode.Success));
        Assert.Equal(IngameResultCode.Success, Read<IngameResultCode>(new byte[] { 0x08, 1 }));
        Assert.Equal(new byte[] { 0x08, 5 }, Write(MachineStatusCode.Reconnect));
        Assert.Equal(MachineStatusCode.Reconnect, Read<MachineStatusCode>(new byte[] { 0x08, 5 }));
        Assert.Equal(new byte[] { 0x08, 2 }, Write(PauseStatusCode.Resume));
        Assert.Equal(PauseStatusCode.Resume, Read<PauseStatusCode>(new byte[] { 0x08, 2 }));
        var closed = Write(SystemResultCode.Closed);
        // -8 is sign-extended to 64 bits: F8 holds the low seven bits 1111000 plus the
        // continuation bit, eight FF bytes follow, and the final 01 holds the top bit.
        Assert.Equal(new byte[] { 0x08, 0xF8, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x01 }, closed);
        Assert.Equal(SystemResultCode.Closed, Read<SystemResultCode>(closed));
    }

    [Fact]
    public void UnknownFieldsSurviveReadAndWrite()
    {
        // version 3, then field 9 as the string "x", which LoginRequest does not declare.
        var withUnknown = new byte[] { 0x18, 3, 0x4A, 1, (byte)'x' };
        // version is read, and Extensible keeps field 9 aside.
        var request = Read<LoginRequest>(withUnknown);
        Assert.Equal(3, request.version);
        // Writing back yields the same bytes, with field 9 emitted after version, unchanged.
        Assert.Equal(withUnknown, Write(request));
        var idleBytes = new byte[] { 0x4A, 1, (byte)'x' };
        // A message with no declared fields still keeps and rewrites what it read.
        Assert.Equal(idleBytes, Write(Read<IdleCheckRequest>(idleBytes)));
    }

    [Fact]
    public void MachineStatusWithoutStatusIsRefusedOnWrite()
    {
        // status is left at 0, which is no MachineStatusCode member, so the write is refused.
        Assert.Throws<ProtoException>(() => Write(new MachineStatus { owner = "p1" }));
    }

    [Theory]
    [InlineData(typeof(IngameResultCode), 0)]
    [InlineData(typeof(MachineStatusCode), 7)]
    [InlineData(typeof(PauseStatusCode), 0)]
    [InlineData(typeof(SystemResultCode), 0)]
    [InlineData(typeof(MachineStatus), 7)]
    public void UnmappedWireValuesAreRefusedOnRead(Type type, byte value)
    {
        // 0 serves the enums that declare no zero member, and 7 lies past Paused; { 0x08, value }
        // is field 1, which is also MachineStatus.status. Values must stay below 128 to remain
        // one-byte varints.
        Assert.Throws<ProtoException>(() => model.Deserialize(new MemoryStream(new byte[] { 0x08, value }), null, type));
    }

    [Fact]
    public void UnlistedTypesAreRefused()
    {
        Assert.Throws<InvalidOperationException>(() => Write(new Unlisted()));
        // Only the runtime subclass SubStatus is unknown here, and that alone makes the write
        // fail.
        Assert.Throws<InvalidOperationException>(() => Write(new LoginResponse { machineStatus = new SubStatus { status = MachineStatusCode.Idle } }));
    }
}
