using com.bribevex.Common;

namespace com.bribevex
{
    /// <summary>
    /// 各管理器的统一入口
    /// </summary>
    public static class ManagerMediator
    {
        public static DataManager DataManager { get { return Singleton<DataManager>.Instance; } }
        public static GuidGenerator GuidGenerator { get { return Singleton<GuidGenerator>.Instance; } }
        public static SystemTimeManager SystemTimeManager { get { return Singleton<SystemTimeManager>.Instance; } }
        public static CentreServerSystemTimeManager CentreServerSystemTimeManager { get { return Singleton<CentreServerSystemTimeManager>.Instance; } }
        public static TextDict TextDict { get { return Singleton<TextDict>.Instance; } }
    }
}
