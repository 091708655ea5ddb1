/*
 * Enumerates activity kinds with explicit integer values zero through two.
 */
namespace com.bribevex.Activity
{
    public enum ActivityType
    {
        ServerGift = 0,         //服务器统一配置的活动
        NewerAward = 1,         //新手礼包,可以绑定关卡
        PhoneChip = 2,          //手机碎片
    }
}
