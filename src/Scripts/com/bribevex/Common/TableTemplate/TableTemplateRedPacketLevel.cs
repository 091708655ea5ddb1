/*
 * Maps each table row to a level and appends it to a shared static list during import. The list
 * holds the levels in import order, with duplicates kept.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class TableTemplateRedPacketLevel : TableTemplateBase
    {
        public int Level;
        public static List<int> RedPacketLevelList = new List<int>();

        #region Data
        public TableTemplateRedPacketLevel(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Level);
        }
        public override void PostImportData()
        {
            RedPacketLevelList.Add(Level);
        }
        #endregion
    }
}
