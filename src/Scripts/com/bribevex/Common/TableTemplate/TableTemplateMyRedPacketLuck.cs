/*
 * Maps one table row to an item type name, an amount and a draw weight, and adds each row's weight
 * to a shared static total during import.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 抽中碎片可以兑换红包，但是你要凑齐一定的碎片才可以兑换，兑换的时候系统会弹窗提醒你。
    /// </summary>
    public class TableTemplateMyRedPacketLuck : TableTemplateBase
    {
        public string ItemType;
        public float Count;
        public int Weight;
        /// <summary>
        /// Sum of Weight over all imported rows; for example, rows of 10, 30 and 60 give 100.
        /// </summary>
        public static int WeightTotle;

        #region Data
        public TableTemplateMyRedPacketLuck(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref ItemType);
            s.Parse(LineIndex, ref Count);
            s.Parse(LineIndex, ref Weight);
        }
        public override void PostImportData()
        {
            WeightTotle += this.Weight;
        }
        #endregion
    }
}
