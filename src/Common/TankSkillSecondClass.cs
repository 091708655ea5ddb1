namespace com.bribevex.Common
{
    public enum TankSkillSecondClass
    {
        Invalid = -1,       // 无效

        // 射击
        YiDongSheJi = 0,    //  移动射击
        JingZhiSheJi = 1,   //  静止射击
        RaoHouSheJi = 2,    //  绕后射击

        // 装甲
        YinCangZhuangTian = 3,  // 隐藏装甲
        MiaoZhunZhuangTian = 4, // 瞄准装甲

        /// <summary>
        /// Count is 5, one past MiaoZhunZhuangTian, so keep it last when adding members.
        /// </summary>
        Count = 5,              // 第二大类个数
    }
}
