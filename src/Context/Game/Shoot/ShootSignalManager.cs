using com.bribevex.Common;

namespace com.bribevex.Context.Game.Shoot
{
    /// <summary>
    ///     打靶游戏信号管理器（打靶命令注入用，暂无信号）
    /// </summary>
    public class ShootSignalManager : Singleton<ShootSignalManager>
    {
    }
}
