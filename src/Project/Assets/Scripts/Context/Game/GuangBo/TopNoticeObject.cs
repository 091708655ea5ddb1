namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 等待显示的顶部通知
    /// </summary>
    public class TopNoticeObject
    {
    }
}
