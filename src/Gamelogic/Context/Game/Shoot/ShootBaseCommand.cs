using com.bribevex.Common;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Shoot
{
    /// <summary>
    /// 基本数据类命令
    /// </summary>

    public abstract class ShootBaseCommand : CommandBase
    {
        /// <summary>
        ///     数据
        /// </summary>
        [Inject]
        public ShootModel Model { get; set; }

        /// <summary>
        ///     信号管理器
        /// </summary>
        [Inject]
        public  ShootSignalManager SignalManager { get; set; }

        /// <summary>
        ///     服务器的通讯方式，比如HTTP，TCP，还有蓝牙之类的服务都可以依赖接口
        /// </summary>
        [Inject]
        public IGSService Service { get; set; }
    }
}
