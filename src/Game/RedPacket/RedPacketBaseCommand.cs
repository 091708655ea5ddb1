using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.RedPacket
{
    /// <summary>
    /// 红包命令
    /// </summary>
    public abstract class RedPacketBaseCommand : CommandBase
    {
        #region 注入项

        /// <summary>
        /// 红包模型
        /// </summary>
        [Inject]
        public RedPacketModel Model { get; set; }

        /// <summary>
        /// 红包信号管理
        /// </summary>
        [Inject]
        public RedPacketSignalManager SignalManager { get; set; }

        /// <summary>
        /// ig服务
        /// </summary>
        [Inject]
        public IGSService Service { get; set; }

        #endregion
    }

    /// <summary>
    /// 红包消息处理基础命令
    /// </summary>
    public abstract class RedPacketBaseMessageHandleCommand : RedPacketBaseCommand, IMessageHandleCommand
    {
        /// <summary>
        /// 消息内容
        /// </summary>
        [Inject]
        public object MessageContent { get; set; }
    }
}
