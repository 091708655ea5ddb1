namespace com.bribevex.Context.Game.Tower
{
    public enum ClaimState
    {
        /// <summary>
        /// HasClaimed is 0 and so is the default value, not an unclaimed state.
        /// </summary>
        HasClaimed, //已领取
        OnlySingleRate, //  1倍
        DoubleRate, //   2倍
        FiveRate, // 5倍
        TenRate, // 10倍
        AirDropDouble // 空投掉落双倍
    }
}
