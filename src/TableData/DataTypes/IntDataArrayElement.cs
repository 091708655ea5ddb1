/*
 * One integer slot of a TableDataArray: it reads one column, skips one column, and reports itself
 * invalid when the value is -1, which ends or skips that slot.
 */
namespace com.bribevex.Common
{
    public class IntDataArrayElement : ITableDataArrayElement
    {
        public int Param;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            s.Parse(lineIndex, ref Param);
        }

        public void SkipField(ITableSerializer s, int lineIndex)
        {
            s.SkipField(lineIndex);
        }

        public bool Valid
        {
            get
            {
                return !((-1) == Param);
            }
        }
    }
}
