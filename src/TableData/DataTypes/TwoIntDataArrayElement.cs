/*
 * A slot of two integer columns; skipping consumes both, and it is valid only when neither value
 * is -1, so (5, -1) counts as invalid.
 */
namespace com.bribevex.Common
{
    public class TwoIntDataArrayElement : ITableDataArrayElement
    {
        public int First;
        public int Second;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            s.Parse(lineIndex, ref First);
            s.Parse(lineIndex, ref Second);
        }

        public void SkipField(ITableSerializer s, int lineIndex)
        {
            s.SkipField(lineIndex);
            s.SkipField(lineIndex);
        }

        public bool Valid
        {
            get
            {
                return ((-1) != First) && ((-1) != Second);
            }
        }
    }
}
