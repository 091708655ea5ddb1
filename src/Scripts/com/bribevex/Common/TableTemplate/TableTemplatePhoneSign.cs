/*
 * Maps one sign-in table row to a reward number, day text, a description and a sprite icon, read
 * in that column order. PostImportData does nothing for these rows.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 抽中碎片可以兑换红包，但是你要凑齐一定的碎片才可以兑换，兑换的时候系统会弹窗提醒你。
    /// </summary>
    public class TableTemplatePhoneSign : TableTemplateBase
    {
        public int Num;
        public string Day;
        public string Desc;
        public SpriteId Icon;

        #region Data
        public TableTemplatePhoneSign(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Num);
            s.Parse(LineIndex, ref Day);
            s.Parse(LineIndex, ref Desc);
            // The invalid SpriteId value from TypeUtils is passed as the extra Parse argument for
            // this enum column.
            s.Parse(LineIndex, ref Icon, TypeUtils.GetEnumInvalid<SpriteId>());
        }
        public override void PostImportData() { }
        #endregion
    }
}
