using com.bribevex.Common;
using strange.extensions.command.impl;

namespace com.bribevex.Context.Game.Shoot
{
    /// <summary>
    /// 服务端数据类命令
    /// </summary>
    public abstract class ShootBaseMessageHandleCommand : ShootBaseCommand,
        IMessageHandleCommand
    {
        /// <summary>
        ///     装配器注入，值是不是空决定于注入规则
        /// </summary>
        [Inject]
        public object MessageContent { get; set; }
    }
}
