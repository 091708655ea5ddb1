using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 玩家信号管理器（玩家命令注入用，暂无信号）
    /// </summary>
    public class PlayerSignalManager : Singleton<PlayerSignalManager>
    {
    }
}
