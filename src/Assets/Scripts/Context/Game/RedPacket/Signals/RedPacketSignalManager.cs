/*
 * Holds the red packet signals in command, view and service groups on a singleton. Only the view
 * group has signals: the have-open panel amount, a draw result, and the main UI refresh.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.RedPacket
{
    public class RedPacketSignalManager : Singleton<RedPacketSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {

        }
        public class ViewManager
        {
            /// <summary>
            /// The amount is the server amount divided by 100, as ShowHaveOpen passes it.
            /// </summary>
            public Signal<float> RedPacketOpenHaveOpenPanelSignal = new Signal<float>();
            public Signal<GCRedPackDraw> RedPacketReceiveSubResultSignal = new Signal<GCRedPackDraw>();
            public Signal<RedPacketButtonParameter> RedPacketMainUIRefreshSignal = new Signal<RedPacketButtonParameter>();

        }
        public class ServiceManager
        {

        }
    }
}
