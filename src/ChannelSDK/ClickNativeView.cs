/*
 * Holds native ad position constants; passRedPacket is the position used for the pass red packet
 * ad.
 */
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 原生广告点击视图
    /// </summary>
    public class ClickNativeView
    {
        /// <summary>
        /// 各处原生广告的位置（传给TowerModel.ShowNative）
        /// </summary>
        public static class JumpResourceId
        {
            public const int passRedPacket = 200;
        }
    }
}
