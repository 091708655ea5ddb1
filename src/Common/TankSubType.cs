namespace com.bribevex.Common
{
    // 分类
    public enum TankSubType
    {
        Invalid = -1,

        HeavyTank = 0,     // 重型坦克
        MediumTank = 1,    // 中型坦克
        LightTank = 2,     // 轻型坦克
        TankDestroyer = 3,   // 坦克歼击车
        SelfPropelledGun = 4, //自行炮

        /// <summary>
        /// Count is 5, the number of real subtypes; Invalid is -1 and is never counted.
        /// </summary>
        Count = 5,
    }
}
