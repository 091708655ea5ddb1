/*
 * Reads one monster row: health, reward, speed, two sprite references and a change time.
 */
namespace com.bribevex.Common
{
    public class TableTemplateMonster : TableTemplateBase
    {
        public double hp;
        public double reward;
        public int speed;
        public SpriteId sprite1;
        public SpriteId sprite2;
        public float changeTime;

        public TableTemplateMonster(int lineIndex)
            : base(lineIndex)
        { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref hp);
            s.Parse(LineIndex, ref reward);
            s.Parse(LineIndex, ref speed);
            // Sprite cells use the invalid SpriteId as their fallback value.
            s.Parse(LineIndex, ref sprite1, TypeUtils.GetEnumInvalid<SpriteId>());
            s.Parse(LineIndex, ref sprite2, TypeUtils.GetEnumInvalid<SpriteId>());

            // The change time cell is read as an integer and divided by 1000, so a cell of 1500
            // yields 1.5.
            int tempChangeTime = 0;
            s.Parse(LineIndex, ref tempChangeTime);
            changeTime = tempChangeTime / 1000.0f;
        }
    }
}
