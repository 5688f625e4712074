/*
 * Message shapes and codes for login, keep-alive, pausing and player join or leave, read and
 * written by ProtoSerializer. Each class derives from Extensible, which keeps undeclared fields on
 * a read and writes them back. MachineStatus sits inside several responses, so its rules on status
 * apply wherever it is nested.
 */
using ProtoBuf;

namespace proto.msg_system
{
    public class IdleCheckRequest : Extensible
    {
    }
    public class LoginRequest : Extensible
    {
        public string accessCode;
        public string gameId;
        public int version;
    }
    public class LoginResponse : Extensible
    {
        public bool result;
        public string cause;
        public string playerId;
        public string accessCode;
        public int wattingSeconds;
        public long serverTime;
        public MachineStatus machineStatus;
        public string reconnectToken;
    }
    public class MachineStatus : Extensible
    {
        /// <summary>
        /// Left at the default 0, which names no MachineStatusCode member, this makes a write throw
        /// ProtoException; a read of 7 is refused as well.
        /// </summary>
        public MachineStatusCode status;
        public string owner;
    }
    public enum MachineStatusCode
    {
        Matching = 1,
        Gameing = 2,
        Idle = 3,
        Waiting = 4,
        Reconnect = 5,
        Paused = 6,
    }
    public class MessageMachineStatusChanged : Extensible
    {
        public MachineStatus status;
    }
    public class MessagePauseRequest : Extensible
    {
        public PauseStatusCode status;
    }
    public class MessagePauseResponse : Extensible
    {
        public PauseStatusCode status;
        public PlayerInfo player;
        public MachineStatus machineStatus;
    }
    public class MessageResumeRequest : Extensible
    {
    }
    public class MessageResumeResponse : Extensible
    {
        public PlayerInfo player;
        public MachineStatus machineStatus;
    }
    public enum PauseStatusCode
    {
        Pause = 1,
        Resume = 2,
    }
    public class PingRequest : Extensible
    {
        public string payload;
        public long index;
    }
    public class PingResponse : Extensible
    {
        public string payload;
        public long index;
    }
    public class PlayerInfo : Extensible
    {
        public string playerId;
        public string playerName;
        public string avatar;
    }
    public class PlayerJoinResponse : Extensible
    {
        public PlayerInfo player;
        public MachineStatus machineStatus;
    }
    public class PlayerLeaveResponse : Extensible
    {
        public PlayerInfo player;
        public MachineStatus machineStatus;
    }
    /// <summary>
    /// Negative codes become ten-byte varints on the wire; Closed (-8) is written as 0x08, then F8,
    /// eight FF bytes and 01.
    /// </summary>
    public enum SystemResultCode
    {
        Success = 1,
        ServerError = -1,
        NeedLogin = -2,
        InvalidAccessCode = -3,
        NotMatching = -4,
        NotGameing = -5,
        NotPlayerOwner = -6,
        NotSupport = -7,
        Closed = -8,
    }
    public class UploadGameState : Extensible
    {
        /// <summary>
        /// The tests expect frame to be written even when 0, giving 0x08 0x00 for an empty message,
        /// unlike MessageFrameStart.frame.
        /// </summary>
        public int frame;
        public byte[] state;
    }
}
