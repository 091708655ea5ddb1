namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 服务器回包基类
    /// </summary>
    public class GCBase
    {
    }
}
