namespace com.bribevex.Common
{
	/// <summary>
	/// EMPTY is 0, so default(ItemType) means no item.
	/// </summary>
	public enum ItemType
	{
        EMPTY = 0,              // 空
        GOLD = 1,               // 虚拟货币金币
        REDPACKET = 2,          // 红包
        FREETANK = 3,           // 随机坦克
        RED_PACK_CHIP = 4,      // 红包碎片
		PHONE_CHIP = 5,         // 手机碎片
    }
}
