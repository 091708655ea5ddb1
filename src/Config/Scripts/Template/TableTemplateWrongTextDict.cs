/*
 * Holds one error-text row; after the base mapping, a single column is read into Content.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 错误处理
    /// </summary>
    public class TableTemplateWrongTextDict : TableTemplateBase
    {
        public string Content;

        public TableTemplateWrongTextDict(int lineIndex)
            : base(lineIndex)
        { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Content);
        }

        public override void PostImportData()
        {

        }
    }
}
