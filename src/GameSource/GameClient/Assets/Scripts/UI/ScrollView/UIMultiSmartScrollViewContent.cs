namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 带多级子元素的可追加列表内容
    /// </summary>
    public class UIMultiSmartScrollViewContent : UISmartScrollViewContent
    {
    }
}
