/*
 * Maps one table row to a display name, an icon and an item type, read in that column order. For
 * the item type, the enum's invalid value from TypeUtils is given as the extra Parse argument.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 抽中碎片可以兑换红包，但是你要凑齐一定的碎片才可以兑换，兑换的时候系统会弹窗提醒你。
    /// </summary>
    public class TableTemplatePhoneDrawShow : TableTemplateBase
    {
        public string Name;
        public string Icon;
        public ItemType ItemType;

        #region Data
        public TableTemplatePhoneDrawShow(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Name);
            s.Parse(LineIndex, ref Icon);
            s.Parse(LineIndex, ref ItemType, TypeUtils.GetEnumInvalid<ItemType>());
        }
        public override void PostImportData() { }
        #endregion
    }
}
