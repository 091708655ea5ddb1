/*
 * A drop slot of two columns, matter id then probability; it is invalid when the matter id is -1,
 * and skipping it consumes both columns.
 */
namespace com.bribevex.Common
{
    public class TableTemplateDropData : ITableDataArrayElement
    {
        public int MatterId;
        public int Prob;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            s.Parse(lineIndex, ref MatterId);
            s.Parse(lineIndex, ref Prob);
        }

        public bool Valid
        {
            get
            {
                return !((-1) == MatterId);
            }
        }

        public void SkipField(ITableSerializer s, int lineIndex)
        {
            s.SkipField(lineIndex);
            s.SkipField(lineIndex);
        }
    }
}
