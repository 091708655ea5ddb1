/*
 * Scroll content that grows by appending; AddElements asks the base for Count plus the added
 * number of elements.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 可追加元素的列表内容
    /// </summary>
    public class UISmartScrollViewContent : UIScrollViewContent
    {
        public void AddElements(int addDataCount)
        {
            AddElementsTo(Count + addDataCount);
        }
    }
}
