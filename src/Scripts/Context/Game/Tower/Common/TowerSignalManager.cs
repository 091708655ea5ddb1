/*
 * Holds the tower scene's shared signals in one process-wide singleton, grouped into command,
 * service and view managers. Only the view group declares signals. Each signal is a Strange IoC
 * signal created once along with the manager, so every dispatcher and listener that reaches it
 * through the singleton or through injection uses the same instance. TowerContext passes
 * TowerSignalManager.Instance into its bindings, and tower views and mediators get it injected
 * through their base classes. For example, ClaimItemUIView dispatches GetCoinShowSignal with the
 * claimed amount and the item image's world position, then ShowClaimGoldSignal with the amount
 * text prefixed by "+".
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// Parameterless signal type that TowerContext uses as the generic argument of
    /// SignalMVCSContext, making it the context's start signal.
    /// </summary>
    public class TowerStartSignal : strange.extensions.signal.impl.Signal
    {
    }

    /// <summary>
    /// The three groups are readonly fields set when the singleton is built. The group objects
    /// never change after that, though listeners can still be added to and removed from their
    /// signals.
    /// </summary>
    public class TowerSignalManager : Singleton<TowerSignalManager>
    {
        /// <summary>
        /// The group is created once and cannot be reassigned, so a reference a caller keeps stays
        /// the live one.
        /// </summary>
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();

        /// <summary>
        /// Declares no members and only serves as a grouping.
        /// </summary>
        public class CommandManager
        {
        }

        /// <summary>
        /// View-level signals shared by tower views and mediators. The generic arguments fix what
        /// dispatchers must pass: NextLevelSignal takes a bool and a nullable bool,
        /// RefreshCrtPassRedPacketCount takes an int and a bool, and the parameterless signals
        /// carry no data.
        /// </summary>
        public class ViewManager
        {
            /// <summary>
            /// 设置背景图片
            /// </summary>
            public strange.extensions.signal.impl.Signal<SpriteId[]> SetBgSpritesSignal = 
                new strange.extensions.signal.impl.Signal<SpriteId[]>();

            /// <summary>
            /// 进入下一关
            /// </summary>
            public strange.extensions.signal.impl.Signal<bool, bool?> NextLevelSignal = 
                new strange.extensions.signal.impl.Signal<bool, bool?>();

            /// <summary>
            /// 金币变化
            /// </summary>
            public strange.extensions.signal.impl.Signal<double> ChangeCoinSignal = 
                new strange.extensions.signal.impl.Signal<double>();
            
            /// <summary>
            /// 金币显示
            /// </summary>
            public strange.extensions.signal.impl.Signal<double, UnityEngine.Vector3> GetCoinShowSignal = 
                new strange.extensions.signal.impl.Signal<double, UnityEngine.Vector3>();
            
            /// <summary>
            /// 等待塔显示
            /// </summary>
            public strange.extensions.signal.impl.Signal<int> GetWaitTowerShowSignal = 
                new strange.extensions.signal.impl.Signal<int>();

            /// <summary>
            /// 通知主界面红包结算
            /// </summary>
            public strange.extensions.signal.impl.Signal<float> TowerMainRedPacketMoneySignal = 
                new strange.extensions.signal.impl.Signal<float>();

            /// <summary>
            /// 购买坦克
            /// </summary>
            public strange.extensions.signal.impl.Signal<int, CreatTowerType> BuyTankSignal =
                new strange.extensions.signal.impl.Signal<int, CreatTowerType>();

            /// <summary>
            /// 刷新解锁价格情况
            /// </summary>
            public strange.extensions.signal.impl.Signal RefreshPriceStateSignal =
                new strange.extensions.signal.impl.Signal();

            /// <summary>
            /// 刷新交易坦克价格
            /// </summary>
            public strange.extensions.signal.impl.Signal RefreshTankPriceSignal =
                new strange.extensions.signal.impl.Signal();
            
            /// <summary>
            /// 引导点击事件
            /// </summary>
            public strange.extensions.signal.impl.Signal GuideClickEventSignal =
                new strange.extensions.signal.impl.Signal();

            /// <summary>
            /// 刷新当前关卡红包数量
            /// </summary>
            public strange.extensions.signal.impl.Signal<int,bool> RefreshCrtPassRedPacketCount = new strange.extensions.signal.impl.Signal<int, bool>();

            /// <summary>
            /// 销毁当前掉落
            /// </summary>
            public strange.extensions.signal.impl.Signal DestoryCrtDropSinal = new strange.extensions.signal.impl.Signal();

            /// <summary>
            /// 刷新商店红点
            /// </summary>
            public strange.extensions.signal.impl.Signal RefreshShopRedDotSignal = new strange.extensions.signal.impl.Signal();
            
            /// <summary>
            /// 显示领取金币提示
            /// </summary>
            public strange.extensions.signal.impl.Signal<string> ShowClaimGoldSignal  = new strange.extensions.signal.impl.Signal<string>();
            
            /// <summary>
            /// 隐藏结算界面遮罩
            /// </summary>
            public strange.extensions.signal.impl.Signal HideResultMaskSignal = new strange.extensions.signal.impl.Signal();
            
            /// <summary>
            /// 显示活动提示
            /// </summary>
            public strange.extensions.signal.impl.Signal<global::com.bribevex.Activity.ActivityTipInfo> ShowActivityTipSignal = new strange.extensions.signal.impl.Signal<global::com.bribevex.Activity.ActivityTipInfo>();
        }

        /// <summary>
        /// Declares no members and only serves as a grouping.
        /// </summary>
        public class ServiceManager
        {
        }
    }
}
