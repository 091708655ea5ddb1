/*
 * Reads one turntable entry: an item id, a float count, an integer weight and an item name, taken
 * from four columns in that order.
 */
namespace com.bribevex.Common
{
    public class TableTemplateTurntable : TableTemplateBase
    {
        public int itemId;
        public float count;
        public int weight;
        public string itemName;

        public TableTemplateTurntable(int lineIndex)
            : base(lineIndex)
        { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            s.Parse(LineIndex, ref itemId);
            s.Parse(LineIndex, ref count);
            s.Parse(LineIndex, ref weight);
            s.Parse(LineIndex, ref itemName);
        }
    }
}
