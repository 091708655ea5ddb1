/*
 * Lets an array element map itself from a serializer at a line, skip its field, and report
 * validity.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 用于映射数组的集合类
    /// </summary>
    public interface ITableDataArrayElement
    {
        void MapData(ITableSerializer s, int lineIndex);
        void SkipField(ITableSerializer s, int lineIndex);
        bool Valid { get; }
    }
}
