namespace com.bribevex.Common
{
    /// <summary>
    /// Values are explicit, so reordering the members does not change their numbers.
    /// </summary>
    public enum TuiJinValueChange
    {
        TuiJin = 0,     // 推进值
        Entrance = 1,   // 入场值
        Round = 2,      // 回合开始值
        Dead = 3,       // 死亡值
    }
}
