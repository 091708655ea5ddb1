/*
 * Static facade forwarding each manager property to where it lives: CommonManager.Instance, its
 * DataManager, UnitySDKManager.Instance, or a Singleton<T>.Instance. Nothing is cached, so every
 * read goes through the owning instance again, and the owners must exist before a property is
 * used.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;

namespace com.bribevex
{
    /// <summary>
    /// 各管理器的统一入口
    /// </summary>
    public static class ManagerMediator
    {
        public static DataManager DataManager { get { return CommonManager.Instance.DataManager; } }
        /// <summary>
        /// Reached through DataManager, so it depends on the same CommonManager instance.
        /// </summary>
        public static ConfigManager ConfigManager { get { return DataManager.ConfigManager; } }
        public static GuidGenerator GuidGenerator { get { return CommonManager.Instance.GuidGenerator; } }
        public static SystemTimeManager SystemTimeManager { get { return CommonManager.Instance.SystemTimeManager; } }
        public static CentreServerSystemTimeManager CentreServerSystemTimeManager { get { return CommonManager.Instance.CentreServerSystemTimeManager; } }
        public static TaskQueueManager TaskQueueManager { get { return CommonManager.Instance.TaskQueueManager; } }
        /// <summary>
        /// Comes from UnitySDKManager rather than CommonManager, so it needs that manager
        /// available.
        /// </summary>
        public static GameRecord GameRecord { get { return UnitySDKManager.Instance.GameRecord; } }
        public static TextDict TextDict { get { return Singleton<TextDict>.Instance; } }
        public static AudioManager AudioManager { get { return Singleton<AudioManager>.Instance; } }
        public static ScreenDevice ScreenDevice { get { return Singleton<ScreenDevice>.Instance; } }
        public static UIDynamicEffectManager UIDynamicEffectManager { get { return Singleton<UIDynamicEffectManager>.Instance; } }
        public static ActorObjectManager ActorObjectManager { get { return Singleton<ActorObjectManager>.Instance; } }
        /// <summary>
        /// Returns the shared Singleton&lt;PrefabPoolManager&gt; instance under a more specific
        /// name.
        /// </summary>
        public static PrefabPoolManager UIModelPreloadedPrefabPoolManager { get { return Singleton<PrefabPoolManager>.Instance; } }
    }
}
