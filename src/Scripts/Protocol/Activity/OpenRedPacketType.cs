/*
 * Lists red packet opening sources, implicitly numbered zero through two.
 */
namespace com.bribevex.Activity
{
    public enum OpenRedPacketType
    {
        VideoRedPacket,
        LevelRedPacket,
        Other,
    }
}
