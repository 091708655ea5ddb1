namespace com.bribevex.Common
{
    public enum TankSkillFirstClass
    {
        Invalid = -1,   // 无效

        // 进攻
        TuiJin = 0,             //  推进
        SheJi = 1,              //  射击

        // 防守
        ZhuangTian = 2,         //  装甲
        MiaoZhunZhuanXiang = 3, //  瞄准转向
        ChongZhuang = 4,        //  冲撞

        // 干扰
        YanHu = 5,              //  烟雾
        YinCang = 6,            //  隐藏

        // 辅助
        YanTi = 7,              //  延提
        XiuLi = 8,              //  休理

        /// <summary>
        /// Count is 9, one past the last real class, so add new classes before it and raise it.
        /// </summary>
        Count = 9,              // 第一大类个数
    }
}
