namespace com.bribevex.SDK
{
    /// <summary>
    /// Values are implicit and start at 0; the AP members come first, then the JiaoFei members.
    /// </summary>
    public enum HitPoint
    {
        AP_MissGround,  // 穿甲弹打空地
        AP_Hit_1,       // 穿甲弹打中命中点1
        AP_Hit_2,       // 穿甲弹打中命中点2
        AP_MissSky,     // 穿甲弹打空天

        JiaoFei_Hit_1,  // 穿甲弹打中命中点1
        JiaoFei_Hit_2,  // 穿甲弹打中命中点2
    }
}
