/*
 * Reads one level row and unpacks two text cells: the small level number from the name, and a
 * monster-count map from a list cell. LoadMonsters turns that map into a shuffled list of monster
 * ids.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace com.bribevex.Common
{
    public class TableTemplatePassLevel : TableTemplateBase
    {
        public int bigPassId;
        public int smallPassId;
        public string name;
        public Dictionary<int, int> mstsDic;
        public double diff;
        public double rewardCoeff;
        public bool isBoss;
        public int bgArrayId;

        public TableTemplatePassLevel(int lineIndex)
            : base(lineIndex)
        {
            mstsDic = new Dictionary<int, int>();
        }

        public TableTemplatePassLevel()
            : base()
        { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);


            s.Parse(LineIndex, ref bigPassId);
            s.Parse(LineIndex, ref name);
            // The name must hold '-' with a number after it; "3-7" gives 7.
            smallPassId = int.Parse(name.Split('-')[1]);

            string strMst = null;
            s.Parse(LineIndex, ref strMst);
            // The cell is a comma list of id_count pairs: "101_3,102_2" yields {101:3, 102:2}, and
            // a repeated id throws because Dictionary.Add rejects duplicate keys.
            var strMsts = strMst.Split(',');
            foreach (var str in strMsts)
            {
                var cuts = str.Split('_');
                mstsDic.Add(int.Parse(cuts[0]), int.Parse(cuts[1]));
            }

            s.Parse(LineIndex, ref diff);
            s.Parse(LineIndex, ref rewardCoeff);
            int isBossInt = 0;
            s.Parse(LineIndex, ref isBossInt);
            // Only a value of exactly 1 marks a boss level.
            isBoss = (isBossInt == 1);

            s.Parse(LineIndex, ref bgArrayId);
        }

        public List<int> LoadMonsters()
        {
            List<int> mstIds = new List<int>();
            foreach (var kv in mstsDic)
            {
                for (int i = 0; i < kv.Value; i++)
                {
                    mstIds.Add(kv.Key);
                }
            }
            // Ordering by a fresh Guid per element shuffles the list, so {101:3, 102:2} gives five
            // ids in random order.
            mstIds = mstIds.OrderBy(m => Guid.NewGuid()).ToList();
            return mstIds;
        }
    }
}
