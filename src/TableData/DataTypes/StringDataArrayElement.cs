/*
 * One string slot of a TableDataArray that reads and skips a single column; a null or empty cell
 * makes it invalid, which ends or skips the slot.
 */
namespace com.bribevex.Common
{
    public class StringDataArrayElement : ITableDataArrayElement
    {
        public string Param;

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
                return !string.IsNullOrEmpty(Param);
            }
        }
    }
}
