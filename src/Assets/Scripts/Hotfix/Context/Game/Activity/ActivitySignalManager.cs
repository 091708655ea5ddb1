/*
 * Singleton that holds the activity's signals in three groups, one each for commands, views and
 * services. Only the view group declares any signals here. Each signal is a readonly field created
 * once, so a listener added to it stays attached for the singleton's life. Code reaches the
 * signals through Singleton<ActivitySignalManager>.Instance.ViewSignalManager.
 */
using com.bribevex.Activity;
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Activity
{
    public class ActivitySignalManager : Singleton<ActivitySignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
            //放Command使用到的信号
        }

        public class ViewManager
        {
            public readonly Signal InitActivityIconSignal = new Signal();	//初始化活动入口
            /// <summary>
            /// The payload is a System.Type, written with global:: so that name lookup starts at
            /// the root namespace.
            /// </summary>
            public readonly Signal<global::System.Type> RefreshRedDotSignal = new Signal<global::System.Type>();    //刷新红点
            public readonly Signal NewerAwardSignal = new Signal();	//打开新手专属奖励
            public readonly Signal<int> RefreshChipDailySignSignal = new Signal<int>();    //刷新红包话费每日签到显示
            /// <summary>
            /// Carries a GCPhoneDraw object to the listeners.
            /// </summary>
            public readonly Signal<GCPhoneDraw> StartChipTurnSignal = new Signal<GCPhoneDraw>();    //开始红包抽取
            public readonly Signal ServerGiftIconSignal = new Signal();	//初始化开服有礼入口
            /// <summary>
            /// The three OneDraw signals are the ones OneDrawPlayPai dispatches.
            /// </summary>
            public readonly Signal OneDrawSetPaiSignal = new Signal();
            public readonly Signal OneDrawOpenPaiSignal = new Signal();
            public readonly Signal MoneyRefreshSignal = new Signal();
            public readonly Signal OneDrawPlayPaiSignal = new Signal();
            public readonly Signal RefreshPhoneChipIconSignal = new Signal(); // 红包话费每日签到按钮功能
            /// <summary>
            /// Its payload is a float, as is the payload of PassLevelRedpacketSignal.
            /// </summary>
            public readonly Signal<float> RedPacketRefreshSignal = new Signal<float>();
            public readonly Signal VideoRedpacketSignal = new Signal();
            public readonly Signal LevelRedpacketSignal = new Signal();
            public readonly Signal TurntableRedpacketSignal = new Signal();
            public readonly Signal<float> PassLevelRedpacketSignal = new Signal<float>();
        }

        public class ServiceManager
        {
            //放Service使用到的信号
        }
    }
}
