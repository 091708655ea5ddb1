/*
 * Forwards each TuoKe ad result as a reward report, with event type "TuoKe_" plus the key and the
 * value as the place.
 */
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 拓客广告
    /// </summary>
    public static class TuoKeADManager
    {
        /// <summary>
        /// 拓客广告的结果回调：上报事件key和结果value
        /// </summary>
        public static void callbackHandler(string key, string value)
        {
            AllSDKManager.RewardReport("TuoKe_" + key, value);
        }
    }
}
