/*
 * Singleton that holds the login command signals, which LoginContext binds to LoginEnterCommand
 * and ReloginCommand.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Login
{
    public class LoginSignalManager : Singleton<LoginSignalManager>
    {
        /// <summary>
        /// LoginModel and LoginContext both reach these signals through the singleton instance.
        /// </summary>
        public readonly CommandManager CommandSignalManager = new CommandManager();

        public class CommandManager
        {
            public readonly Signal<bool> LoginEnterSignal = new Signal<bool>(); //进入游戏（是否自动登录）
            public readonly Signal ReloginSignal = new Signal(); //重新登录
        }
    }
}
