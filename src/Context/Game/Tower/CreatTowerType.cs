namespace com.bribevex.Context.Game.Tower
{
    public enum CreatTowerType
    {
        /// <summary>
        /// Wait is 0, the default value when nothing is assigned.
        /// </summary>
        Wait, //等待
        Shop, // 购买
        QuickBuy // 快速购买
    }
}
