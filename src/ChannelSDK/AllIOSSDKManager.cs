/*
 * Static iOS channel state; IsInit turns true once PlatformId holds a non-zero value.
 */
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// iOS渠道状态，由AllIOSSDKCallBack的init/login回调填写
    /// </summary>
    public static class AllIOSSDKManager
    {
        public static IOSPlatform PlatformId;
        public static bool haveLogin;

        public static bool IsInit
        {
            get { return 0 != PlatformId; }
        }
    }
}
