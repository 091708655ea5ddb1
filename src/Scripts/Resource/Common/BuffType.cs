/*
 * Lists buff kinds numbered implicitly from zero; CONFIG is last, so members added before it
 * change its value.
 */
namespace com.bribevex.Common
{
    public enum BuffType
    {
        LV_DAI_GU_ZHANG,
        ZHUANG_JIA_SUN_HUAI,
        PAO_GUAN_GU_ZHANG,
        DAI_YAO_JIA_GU_ZHANG,
        FA_DONG_JI_GU_ZHANG,
        PAO_TA_GU_ZHUANG,
        HUO_KONG_GU_ZHUANG,
        YOU_XIANG_SUN_HUI,
        CONFIG,
    }
}
