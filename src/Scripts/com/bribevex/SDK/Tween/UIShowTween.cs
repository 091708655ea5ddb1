namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面打开时播放的动效
    /// </summary>
    public class UIShowTween : Tween
    {
    }
}
