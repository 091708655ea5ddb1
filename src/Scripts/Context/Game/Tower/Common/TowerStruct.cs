/*
 * Grid coordinate for the tower board, compared by value on x and y, with a shared sentinel for
 * "no position".
 */
using System;

namespace com.bribevex.Context.Game.Tower
{
    public struct TowerPos
    {
        public int x;
        public int y;
        public TowerPos(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The sentinel (-1, -1) compares equal to any TowerPos built with those same coordinates.
        /// </summary>
        public static TowerPos Invalid = new TowerPos(-1, -1);

        /// <summary>
        /// Counts only orthogonal neighbours, where one axis differs by exactly 1 and the other by
        /// 0. For example, (2,3) and (3,3) are neighbours, (2,3) and (3,4) are not because they are
        /// diagonal, and a position is not its own neighbour.
        /// </summary>
        public static bool IsNeighbor(TowerPos pos1, TowerPos pos2)
        {
            if (Math.Abs(pos1.x - pos2.x) == 1 && Math.Abs(pos1.y - pos2.y) == 0)
            {
                return true;
            }

            if (Math.Abs(pos1.x - pos2.x) == 0 && Math.Abs(pos1.y - pos2.y) == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares both coordinates, so two positions are equal exactly when x and y both match.
        /// </summary>
        public static bool operator ==(TowerPos leftObj, TowerPos RightObj)
        {
            return leftObj.x == RightObj.x && leftObj.y == RightObj.y;
        }

        public static bool operator !=(TowerPos leftObj, TowerPos RightObj)
        {
            return !(leftObj == RightObj);
        }

        /// <summary>
        /// Boxed objects of any other type, and null, are never equal. A boxed TowerPos goes
        /// through the coordinate-wise == operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TowerPos)
            {
                return this == (TowerPos) obj;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
