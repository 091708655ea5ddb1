namespace com.bribevex.Common
{
    /// <summary>
    /// Members are single bits, 1 &lt;&lt; 1 up to 1 &lt;&lt; 10, so they can be OR-ed together;
    /// bit 0 is unused.
    /// </summary>
    public enum TankDataType
    {
        Invalid = 0,        // 无效
        CombatText = 1 << 1,      // 战斗栏显示数据
        Destroy = 1 << 2,       // 摧毁自己
        HP = 1 << 3,            // 生命
        Name = 1 << 4,          // 名字
        State = 1 << 5,         // 状态
        TuiJin = 1 << 6,        // 推进值
        Blindage = 1 << 7,      // 装甲值
        ReportAction = 1 << 8,  // 上报操作
        SelectSkill = 1 << 9,   // 选择技能
        All = 1 << 10,          // 全部数据
    }
}
