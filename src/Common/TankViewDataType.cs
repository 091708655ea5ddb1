/*
 * Bit-flag view events: Create is 2, Destroy 4, YinCang 8, so they can be OR-combined.
 */
namespace com.bribevex.Common
{
    public enum TankViewDataType
    {
        Invalid = 0,       // 无效
        Create = 1 << 1,      // 创建，创建坦克、单位
        Destroy = 1 << 2,       // 摧毁，摧毁坦克
        YinCang = 1 << 3,      // 藏起来
    }
}
