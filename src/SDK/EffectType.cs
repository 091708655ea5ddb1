namespace com.bribevex.SDK
{
    public enum EffectType
    {
        /// <summary>
        /// BindToBodyPoint is 0, the default when no effect type is set.
        /// </summary>
        BindToBodyPoint,    // 绑定到点
        FollowBodyPoint,    // 跟随点
        BornInBodyPoint,    // 出生在点
        BindToTransform,    // 绑定到节点
        BornInWorld,        // 出生在世界
    }
}
