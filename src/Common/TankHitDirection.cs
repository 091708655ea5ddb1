namespace com.bribevex.Common
{
    public enum TankHitDirection
    {
        Invalid = -1,   // 无效
        Forward,        // 正面  
        Side,           // 侧面
        Backward,       // 背面
        /// <summary>
        /// Count is 3, the number of real directions, so keep it last.
        /// </summary>
        Count,          // 数量
    }
}
