/*
 * Holds the broadcast feature's signals in one singleton, grouped into command, view and service
 * holders, so dispatchers and listeners share the same instances.
 */
#region

using com.bribevex.Common;
using strange.extensions.signal.impl;

#endregion

namespace com.bribevex.Context.Game.GuangBo
{
    //game 不建议拆分
    public class GuangBoSignalManager : Singleton<GuangBoSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();


        public class CommandManager
        {
            /// <summary>
            /// Carries the text of each broadcast entry; GuangBoModel dispatches it when an entry
            /// starts.
            /// </summary>
            public readonly Signal<string> GuangBoColumnSignal = new Signal<string>();
            public readonly Signal<string> TopNoticeSignal = new Signal<string>();
        }

        public class ViewManager
        {
        }

        public class ServiceManager
        {
        }
    }
}
