/*
 * One item on a board cell: levels 1 to 999 count as towers, 1000 is a red coin and 2000 a
 * treasure box, and level 0 is not a tower.
 */
using System;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 格子上的物体：炮塔等级1..66，1000为红包，2000为空投宝箱
    /// </summary>
    [Serializable]
    public class TowerData
    {
        public const int RedCoin = 1000;
        public const int TreasureBox = 2000;

        public int level;

        public bool IsTower { get { return level > 0 && level < RedCoin; } }
    }
}
