namespace com.bribevex.Activity
{
    public enum OpenRedPacketType
    {
        VideoRedPacket,
        LevelRedPacket,
        Other,
        NormalRedPacket = VideoRedPacket, //视频红包的旧名
    }
}
