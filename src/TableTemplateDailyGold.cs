/*
 * Maps one daily gold table row. After the base fields it reads an item type, defaulting to EMPTY,
 * skips one column and then reads the weight, so the column order must match the table.
 */
using UnityEngine;

public class TableTemplateDailyGold : com.bribevex.Common.TableTemplateBase
{
    public com.bribevex.Common.ItemType itemType;
    public int weight;

    public TableTemplateDailyGold(int lineIndex)
          : base(lineIndex)
    {
    }

    public override void MapData(com.bribevex.Common.ITableSerializer s)
    {
        base.MapData(s);
        s.Parse<com.bribevex.Common.ItemType>(base.LineIndex, ref this.itemType, com.bribevex.Common.ItemType.EMPTY);
        s.SkipField(base.LineIndex);
        s.Parse(base.LineIndex, ref this.weight);
    }
}
