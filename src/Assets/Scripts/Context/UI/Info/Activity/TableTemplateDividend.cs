/*
 * Describes one row of a dividend table holding six integer columns, read in order after the base
 * columns.
 */
using com.bribevex.Common;

namespace com.bribevex.Activity
{
	public class TableTemplateDividend : TableTemplateBase
	{
        public int yIcome;
		public int hIcome;		
		public int dividendIcome;
		public int totalNum;
		public int tOut;
		public int tdOut;
		
        public TableTemplateDividend(int lineIndex) : base(lineIndex)
        {
        }

        /// <summary>
        /// The parse order here fixes which table column fills each field, so reordering these
        /// calls shifts every value.
        /// </summary>
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            s.Parse(LineIndex, ref yIcome);
            s.Parse(LineIndex, ref hIcome);
            s.Parse(LineIndex, ref dividendIcome);
            s.Parse(LineIndex, ref totalNum);
            s.Parse(LineIndex, ref tOut);
            s.Parse(LineIndex, ref tdOut);
        }
	}

}
