namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     游戏基础命令
    /// </summary>
    public abstract class GameBaseCommand : CommandBase
    {
        /// <summary>
        ///     注入GameModel实例
        /// </summary>
        /// <value>GameModel实例</value>
        [Inject]
        public GameModel Model { get; set; }

        /// <summary>
        ///     Rpc服务
        /// </summary>
        /// <value>Rpc服务</value>
        [Inject]
        public IGSService Service { get; set; }
    }
}
