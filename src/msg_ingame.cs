/*
 * Message shapes for in-game frames and input; deriving from Extensible lets each keep fields it
 * does not declare across read and write.
 */
using ProtoBuf;

namespace proto.msg_ingame
{
    public class FrameInfo : Extensible
    {
        public int status;
        public byte[] input1;
        public byte[] input2;
    }
    public enum IngameResultCode
    {
        Success = 1,
    }
    public class MessageFrameStart : Extensible
    {
        public int frame;
        public byte[] state;
    }
    public class MessageInput : Extensible
    {
        public byte[] input;
    }
}
