namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面关闭时倒放的动效
    /// </summary>
    public class UIHideTween : Tween
    {
    }
}
