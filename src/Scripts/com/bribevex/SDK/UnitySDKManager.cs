/*
 * Persistent singleton that creates the shared GameRecord on first access and passes each frame's
 * tick on to InputDevice. Init only logs the platform and the record's last account, which also
 * forces the record into existence. FixedTick does nothing.
 */
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 平台与SDK的常驻入口，持有本地存档
    /// </summary>
    public class UnitySDKManager : UnitySingletonPersistent<UnitySDKManager>
    {
        private GameRecord _gameRecord;

        public GameRecord GameRecord
        {
            get { return _gameRecord ?? (_gameRecord = new GameRecord()); }
        }

        public void Init()
        {
            LogManager.Log("UnitySDKManager.Init ", PlatformDevice.Instance.Platform, " ", GameRecord.System.LastAccount);
        }

        public void Tick(float deltaTimeInSecond)
        {
            InputDevice.Instance.Tick();
        }

        public void FixedTick(float deltaTimeInSecond)
        {
        }
    }
}
