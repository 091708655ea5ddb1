namespace com.bribevex.Common
{
    /// <summary>
    /// ITableTemplateBase 为方便操作，已将主键提出出来
    /// </summary>
    public interface ITableTemplateBase : IData
    {
        /// <summary>
        /// 数据模板唯一Id
        /// </summary>
        int TemplateId { get; }
        /// <summary>
        /// LineIndex is held on the template, which is why MapData takes no line argument.
        /// </summary>
        int LineIndex { get; }
        void MapData(ITableSerializer s);
    }
}
