namespace com.bribevex.SDK.UI
{
    public enum UIDynamicEffectControllerType
    {
        /// <summary>
        /// Names read source space, then target space; for example, Move2To3D goes from UI
        /// coordinates to a 3D world position.
        /// </summary>
        Default,                                // 默认类型.
        Move2To2D,                              // 2D UI 渲染层面 移动，坐标类型都是 UI 坐标
        Move2To3D,                              // 2D UI 渲染层面移动到某一个 3D 世界坐标
        Move3To2D,                              // 3D 世界层面 渲染层面 移动到 UI 坐标位置
        Move3To3D,                              // 3D 世界层面移动到某一个世界坐标位置
        MoveAndRotate3To3D,                     // 3D 世界层面移动到某一个世界坐标位置加朝向
        MoveLineRenderMove2To2,                 //2D UI 渲染层面 移动，坐标类型都是 UI 坐标动态改变起始点位置
    }
}
