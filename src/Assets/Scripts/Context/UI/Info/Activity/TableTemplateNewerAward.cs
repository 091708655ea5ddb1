/*
 * Describes one row of an award table: a group, name, description, price, completion type, target
 * value and icon name.
 */
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    public class TableTemplateNewerAward : TableTemplateBase
    {
        public int Group;       //组
        public string Name;
        public string Discription;
        public int Price;
        public int CompleteType;
        public int TargetValue; //目标值
        public string IconName; //icon

        public TableTemplateNewerAward(int lineIndex) : base(lineIndex)
        {
        }

        /// <summary>
        /// Seven columns are read after the base ones in this exact order; the description is read
        /// into the field named Discription.
        /// </summary>
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            s.Parse(LineIndex, ref Group);
            s.Parse(LineIndex, ref Name);
            s.Parse(LineIndex, ref Discription);
            s.Parse(LineIndex, ref Price);
            s.Parse(LineIndex, ref CompleteType);
            s.Parse(LineIndex, ref TargetValue);
            s.Parse(LineIndex, ref IconName);
        }
    }

}
