/*
 * Describes one row of a rank list table with a name, icon, level, tip text and time text, all
 * read as raw values.
 */
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    public class TableTemplateRankList : TableTemplateBase
    {
        public string name;
        public string icon;
        public int level;
        public string getTip;
        public string getTime;

        public TableTemplateRankList(int lineIndex) : base(lineIndex)
        {
        }

        /// <summary>
        /// Fields are filled in this order from consecutive columns; getTime stays a string and is
        /// not parsed as a time.
        /// </summary>
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            s.Parse(LineIndex, ref name);
            s.Parse(LineIndex, ref icon);
            s.Parse(LineIndex, ref level);
            s.Parse(LineIndex, ref getTip);
            s.Parse(LineIndex, ref getTime);
        }
    }

}
