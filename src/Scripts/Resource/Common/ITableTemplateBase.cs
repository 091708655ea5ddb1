namespace com.bribevex.Common
{
    /// <summary>
    /// 与 ITableTemplate 接口不同的是，IDataTableTemplate 为方便操作，已将主键提出出来
    /// </summary>
    public interface ITableTemplateBase : IData
    {
        /// <summary>
        /// 数据模板唯一Id
        /// </summary>
        int TemplateId { get; }
        int LineIndex { get; }
        void MapData(ITableSerializer s);
    }
}
