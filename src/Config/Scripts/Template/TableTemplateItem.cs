/*
 * Reads one item row into two text ids, an item key string with its ItemType form, and two sprite
 * references. Name and Describe look their text up through LanguageManager each time they are
 * read.
 */
namespace com.bribevex.Common
{
    public class TableTemplateItem : TableTemplateBase, ITableTemplateEnum
    {
        public int NameId;
        public int DescribeId;
        public string Item;
        public ItemType ItemType;
        public string SpriteId;
        public SpriteId BigSpriteId;
        public string Name => LanguageManager.ToContent(NameId);
        public string Describe => LanguageManager.ToContent(DescribeId);

        public TableTemplateItem(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            // Parse and SkipField take no column argument, so their call order decides which
            // column feeds each field; one column is skipped before NameId and one after it.
            s.SkipField(LineIndex);

            s.Parse(LineIndex, ref NameId);
            s.SkipField(LineIndex);

            s.Parse(LineIndex, ref DescribeId);
            s.Parse(LineIndex, ref Item);
            // A key that does not convert to an ItemType gives that enum's invalid value instead
            // of failing.
            ItemType = StringUtils.ToEnum(Item, TypeUtils.GetEnumInvalid<ItemType>());
            s.Parse(LineIndex, ref SpriteId);
            s.Parse(LineIndex, ref BigSpriteId, TypeUtils.GetEnumInvalid<SpriteId>());
        }

        public override void PostImportData()
        {

        }

        #region ITableTemplateEnum
        public string EnumString
        {
            get
            {
                return Item;
            }
        }

        public string Comment
        {
            get
            {
                return Item;
            }
        }
        #endregion
    }
}
