/*
 * Saved tower-defense progress and the board it plays on. The board lives in the Towers grid,
 * which is not serialized: OnBeforeSerialize flattens it into towerLevels plus width, and
 * OnAfterDeserialize rebuilds a grid from them. Fit has to run after Create or after a load, so
 * that the grid and the per-level arrays match the current config. The remaining methods move,
 * swap, merge and place items on the grid and count them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 塔防存档：棋盘、金币、关卡、等待塔、购买次数等（存于RoleSetting.playerInfo的json）
    /// </summary>
    [Serializable]
    public class TowerPlayerInfo : ISerializationCallbackReceiver
    {
        public double Coin;
        public int passId = 1;
        public int waitTwrCount;
        /// <summary>上次刷新等待塔的时间（UTC Ticks）</summary>
        public long recoverWaitTicks;
        /// <summary>商店购买次数，下标为等级-1</summary>
        public int[] shopBuyNum = new int[0];
        /// <summary>合成次数，下标为合成后等级-1</summary>
        public int[] mergeNums = new int[0];
        /// <summary>历史最高炮塔</summary>
        public TowerData topData = new TowerData { level = 1 };
        /// <summary>
        /// Read and written through TowerModel.CrtPassRedPacketCount, which saves and notifies on
        /// each set.
        /// </summary>
        public int crtPassRedPacketCount;
        public int guideGroupIndex = 1;

        /// <summary>棋盘[x,y]，json不支持二维数组，存为towerLevels（0为空）</summary>
        [NonSerialized]
        public TowerData[,] Towers;
        /// <summary>
        /// Row-major by y: cell (x, y) is stored at x + y * width, with 0 for an empty cell. With
        /// width 4, (1, 2) is index 9.
        /// </summary>
        [SerializeField]
        private int[] towerLevels = new int[0];
        [SerializeField]
        private int width;

        public static TowerPlayerInfo Create(int h, int v, int maxLevel, double coin, int waitCount)
        {
            TowerPlayerInfo info = new TowerPlayerInfo { Coin = coin, waitTwrCount = waitCount, recoverWaitTicks = DateTime.UtcNow.Ticks };
            info.Fit(h, v, maxLevel);
            return info;
        }

        /// <summary>
        /// 按当前配置调整棋盘与数组大小（版本扩展后旧存档也可用）
        /// </summary>
        public void Fit(int h, int v, int maxLevel)
        {
            // Copies only the overlap: an old 4x5 board fitted to 5x6 keeps its 4x5 block and
            // leaves the new column and row null, while fitting to 3x5 drops column 3.
            TowerData[,] old = Towers;
            Towers = new TowerData[h, v];
            for (int x = 0; null != old && x < Math.Min(h, old.GetLength(0)); x++)
            {
                for (int y = 0; y < Math.Min(v, old.GetLength(1)); y++)
                {
                    Towers[x, y] = old[x, y];
                }
            }
            // These arrays only grow, so a lower maxLevel keeps the existing counts.
            Array.Resize(ref shopBuyNum, Math.Max(maxLevel, shopBuyNum.Length));
            Array.Resize(ref mergeNums, Math.Max(maxLevel, mergeNums.Length));
            topData = topData ?? new TowerData();
            // A level-0 or newly created topData becomes level 1.
            topData.level = Mathf.Clamp(topData.level, 1, maxLevel);
        }

        public void OnBeforeSerialize()
        {
            // Without a grid, the previous towerLevels and width stay as they were.
            if (null == Towers)
            {
                return;
            }
            width = Towers.GetLength(0);
            towerLevels = new int[Towers.Length];
            ForEachPos((pos, data) => towerLevels[pos.x + pos.y * width] = null == data ? 0 : data.level);
        }

        public void OnAfterDeserialize()
        {
            // Max(1, …) avoids dividing by zero when width is 0, and the row count rounds up. 20
            // levels with width 4 give a 4x5 grid, and index 9 goes back to (1, 2); an empty array
            // gives a 1x0 grid, which Fit then resizes.
            int h = Math.Max(1, width);
            Towers = new TowerData[h, (towerLevels.Length + h - 1) / h];
            for (int i = 0; i < towerLevels.Length; i++)
            {
                Towers[i % h, i / h] = towerLevels[i] > 0 ? new TowerData { level = towerLevels[i] } : null;
            }
        }

        private void ForEachPos(Action<TowerPos, TowerData> action)
        {
            for (int x = 0; x < Towers.GetLength(0); x++)
            {
                for (int y = 0; y < Towers.GetLength(1); y++)
                {
                    action(new TowerPos(x, y), Towers[x, y]);
                }
            }
        }

        private List<TowerData> AllData()
        {
            // Includes red coins and treasure boxes, not only towers.
            return Towers.Cast<TowerData>().Where(d => null != d).ToList();
        }

        /// <summary>
        /// 棋盘上等级最高的炮塔，没有炮塔时等级为0
        /// </summary>
        public TowerData GetTopData()
        {
            // Red coins and boxes are filtered out; the fallback is a new object, not a board
            // cell.
            return AllData().Where(d => d.IsTower).OrderByDescending(d => d.level).FirstOrDefault() ?? new TowerData();
        }

        /// <summary>
        /// 与pos处炮塔同等级的其它炮塔位置
        /// </summary>
        public List<TowerPos> GetSameLevelPos(TowerPos pos)
        {
            List<TowerPos> result = new List<TowerPos>();
            TowerData self = Towers[pos.x, pos.y];
            ForEachPos((p, d) =>
            {
                // Compares raw levels, so two red coins (both 1000) match; an empty cell at pos
                // gives an empty list.
                if (null != self && null != d && p != pos && d.level == self.level)
                {
                    result.Add(p);
                }
            });
            return result;
        }

        public void MoveTwr(TowerPos originPos, TowerPos targetPos)
        {
            Towers[targetPos.x, targetPos.y] = Towers[originPos.x, originPos.y];
            Towers[originPos.x, originPos.y] = null;
        }

        public void ExChangeTwr(TowerPos pos1, TowerPos pos2)
        {
            TowerData temp = Towers[pos1.x, pos1.y];
            Towers[pos1.x, pos1.y] = Towers[pos2.x, pos2.y];
            Towers[pos2.x, pos2.y] = temp;
        }

        /// <summary>
        /// 两个同级塔合成目标位置上高一级的塔
        /// </summary>
        public void MergeTwr(TowerPos originPos, TowerPos targetPos)
        {
            // Creates a new object one level above the target's item, so the target cell must hold
            // an item. Two level-3 towers leave a level 4 at targetPos and an empty originPos;
            // levels are not compared and topData is not updated here.
            Towers[targetPos.x, targetPos.y] = new TowerData { level = Towers[targetPos.x, targetPos.y].level + 1 };
            Towers[originPos.x, originPos.y] = null;
        }

        /// <summary>
        /// 按列从左到右、每列从上到下找第一个空的炮塔格，没有则返回Invalid
        /// </summary>
        public TowerPos GetEmptyTwrPos(FloorType[,] floorTypes)
        {
            for (int x = 0; x < Towers.GetLength(0); x++)
            {
                for (int y = 0; y < Towers.GetLength(1); y++)
                {
                    // floorTypes must be at least as large as the board; only cells marked Tower
                    // count.
                    if (null == Towers[x, y] && floorTypes[x, y] == FloorType.Tower)
                    {
                        return new TowerPos(x, y);
                    }
                }
            }
            return TowerPos.Invalid;
        }

        /// <summary>
        /// 换地图后把炮塔和掉落物重新排到新的炮塔格上，高等级优先，放不下的舍弃
        /// </summary>
        public void ResetTwrPos(FloorType[,] floorTypes)
        {
            // Towers come first (false sorts before true), highest level first, then boxes (2000)
            // before red coins (1000). With three tower cells and items 5, 3, 1000, 7, the order
            // is 7, 5, 3, 1000, and the red coin is dropped.
            List<TowerData> all = AllData().OrderBy(d => !d.IsTower).ThenByDescending(d => d.level).ToList();
            Towers = new TowerData[Towers.GetLength(0), Towers.GetLength(1)];
            foreach (TowerData data in all)
            {
                TowerPos pos = GetEmptyTwrPos(floorTypes);
                if (pos == TowerPos.Invalid)
                {
                    // Once one search fails the board has no free tower cell, so no later item
                    // could be placed.
                    break;
                }
                Towers[pos.x, pos.y] = data;
            }
        }

        public int GetRedCoinCount()
        {
            return AllData().Count(d => d.level == TowerData.RedCoin);
        }

        public int GetTreasureBoxCount()
        {
            return AllData().Count(d => d.level == TowerData.TreasureBox);
        }
    }
}
