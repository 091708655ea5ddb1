/*
 * Reads one tower row of combat, price, reward and level values plus two sprite references. The
 * fields are filled once in MapData and nothing is derived from them in this class.
 */
namespace com.bribevex.Common
{
    public class TableTemplateTower : TableTemplateBase
    {
        public string name;
        public double damage;
        public float atkSpeed;
        public float atkRange;
        public double atkDamage;
        public double criticalDamge;
        public int criticalP;
        public double fightCapcity;
        public double basePrice;
        public float priceIncRatio;
        public int bulletId;
        public int freeTowerLevel;
        public double topBaseReward;

        public SpriteId towerSprite;
        public SpriteId bgSprite;

        public TableTemplateTower(int lineIndex)
            : base(lineIndex)
        { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // Parse takes no column argument, so these calls must stay in the column order;
            // inserting or moving a column shifts every field read after it.
            s.Parse(LineIndex, ref name);
            s.Parse(LineIndex, ref damage);
            s.Parse(LineIndex, ref atkSpeed);
            s.Parse(LineIndex, ref atkRange);
            s.Parse(LineIndex, ref atkDamage);
            s.Parse(LineIndex, ref criticalDamge);
            s.Parse(LineIndex, ref criticalP);
            s.Parse(LineIndex, ref fightCapcity);
            s.Parse(LineIndex, ref basePrice);
            s.Parse(LineIndex, ref priceIncRatio);
            s.Parse(LineIndex, ref bulletId);
            s.Parse(LineIndex, ref freeTowerLevel);
            s.Parse(LineIndex, ref topBaseReward);

            // Sprite cells use the invalid SpriteId as their fallback value.
            s.Parse(LineIndex, ref towerSprite, TypeUtils.GetEnumInvalid<SpriteId>());
            s.Parse(LineIndex, ref bgSprite, TypeUtils.GetEnumInvalid<SpriteId>());
        }
    }
}
