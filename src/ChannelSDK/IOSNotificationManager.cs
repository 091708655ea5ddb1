/*
 * Foreground notification reset; the only call made is AdNative.ClearBadge, which clears the
 * badge.
 */
using AdSdk;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 推送
    /// </summary>
    public static class IOSNotificationManager
    {
        /// <summary>
        /// 回到前台：清掉角标和已送达的推送
        /// </summary>
        public static void ResetNotification()
        {
            AdNative.ClearBadge();
        }
    }
}
