using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     Game信号管理类
    /// </summary>
    public class GameSignalManager : Singleton<GameSignalManager>
    {
        /// <summary>
        ///     Command传递的数据
        /// </summary>
        /// <value>Command传递的数据</value>
        public readonly CommandManager CommandSignalManager = new CommandManager();

        /// <summary>
        ///     View之间传递的数据
        /// </summary>
        /// <value>View之间传递的数据</value>
        public readonly ViewManager ViewSignalManager = new ViewManager();

        /// <summary>
        ///     接受GS的消息
        /// </summary>
        /// <value>接受GS的消息</value>
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        /// <summary>
        ///     Command传递的数据
        /// </summary>
        public class CommandManager
        {
        }

        /// <summary>
        ///     View之间传递的数据
        /// </summary>
        public class ViewManager
        {
        }

        /// <summary>
        ///     Service的信号管理器，用于处理GS发出来的消息派发
        /// </summary>
        public class ServiceManager
        {
            /// <summary>
            ///     客户端向服务端发送消息的消息
            /// </summary>
            /// <remarks>
            ///     这个消息来自其他Context，但却必须在该Context中被监听，并且不可跨Context。所以通过模型注入来进行监听
            /// </remarks>
            public readonly Signal<SendCGMessageCommand.CommandParam> SendCGMessageSignal =
                new Signal<SendCGMessageCommand.CommandParam>();
        }
    }
}
