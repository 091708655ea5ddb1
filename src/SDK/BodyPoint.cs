namespace com.bribevex.SDK
{
    /// <summary>
    /// Values are implicit and start at 0 in declaration order; inserting a member shifts every
    /// later value, so append new points at the end.
    /// </summary>
    public enum BodyPoint
    {
        UI_Height,      // UI高度
        Part_Turret,    // 炮塔部件
        Part_Base,      // 基座部件

        FX_Muzzle,      // 炮口
        FX_Center,      // 坦克中心
        FX_MoveSmoke_L, // 移动烟雾左
        FX_MoveSmoke_R, // 移动烟雾右
        FX_GasVent,     // 排烟口
        FX_BulletBorn,  // 弹壳口

        FX_DeathWeak,    // 死亡弱特效
        FX_DeathStrong_1,   // 死亡强特效1
        FX_DeathStrong_2,   // 死亡强特效2

        FX_MuzzleGround,      // 地面炮口
        Buff_OilBox,    // 油箱buff
        Buff_Motor,     // 发动机buff

        CloseUp,    // 特写
        LookAt,     // 周视

        Shadow_Base,     // 基座阴影
        Shadow_Turret,   // 炮塔阴影


        Other_OilDrum_Up,   // 油桶上
        Other_OilDrum_Down,   // 油桶下
    }
}
