namespace com.bribevex.Context.Game
{
    /// <summary>
    /// 与游戏服务器通信的服务
    /// </summary>
    public interface IGSService
    {
    }
}
