using System;
using com.bribevex.Common;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     发送消息到服务器
    /// </summary>
    public class SendCGMessageCommand : GameBaseCommand
    {
        /// <summary>
        ///     消息执行参数
        /// </summary>
        /// <value>消息执行参数</value>
        [Inject]
        public CommandParam Param { get; set; }

        /// <summary>
        ///     执行SendCGMessage命令
        /// </summary>
        public override void Execute()
        {
        }

        /// <summary>
        ///     执行SendCGMessage命令的参数类
        /// </summary>
        public class CommandParam
        {
            /// <summary>
            ///     发送的消息体
            /// </summary>
            public object Message;

            /// <summary>
            ///     消息响应后的回调方法
            /// </summary>
            public Action ResponseCallback;

            /// <summary>
            ///     是否忽略发送过于频繁的响应控制
            /// </summary>
            public bool IgnoreMinSendMessageInterval;

            /// <summary>
            ///     是否忽略断线重连的条件
            /// </summary>
            public bool IgnoreReconnect;
        }
    }
}
