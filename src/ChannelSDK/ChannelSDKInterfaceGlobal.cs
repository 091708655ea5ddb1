/*
 * Channel-level exit; quitting is passed straight to PlatformDevice's QuitApp with no
 * channel-specific steps.
 */
using com.bribevex.SDK;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 渠道通用接口
    /// </summary>
    public static class ChannelSDKInterfaceGlobal
    {
        /// <summary>
        /// 经渠道退出游戏
        /// </summary>
        public static void Exit()
        {
            PlatformDevice.Instance.QuitApp();
        }
    }
}
