/*
 * Native ad positions; each value is passed on as the vertical position.
 */
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 原生广告展示位置（纵向位置，传给TowerModel.ShowNative）
    /// </summary>
    public enum NativeId
    {
        TowerSupply = 100,
    }
}
