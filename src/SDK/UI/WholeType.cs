/*
 * Two playback modes: Every as 0 plays items one by one, and Whole as 1 plays them together.
 */
namespace com.bribevex.SDK.UI
{
    public enum WholeType
    {
        Every = 0,      // 分别播放
        Whole = 1,      // 整体统一播放
    }
}
