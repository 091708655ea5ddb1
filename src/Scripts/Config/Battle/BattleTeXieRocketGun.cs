using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// Declares the same camera-switch fields as BattleTeXieSPGConfig but does not share them
    /// through a base class, so an edit to one class does not reach the other. PointData comes from
    /// com.bribevex.SDK.
    /// </summary>
    public class BattleTeXieRocketGunConfig : BattleTeXieAbstractConfig
    {
        /// <summary>
        /// 摄像机切换发生在坦克行动后的时间
        /// </summary>
        public float SwitchCameraTimeAfterFire;

        /// <summary>
        /// 摄像机切换点
        /// </summary>
        public PointData CameraSwitchPoint;

        /// <summary>
        /// 摄像机切换时间
        /// </summary>
        public float CameraMoveTimeAfterSwitch;

        /// <summary>
        /// 摄像机切换距离
        /// </summary>
        public float CameraMoveDistanceAfterSwitch;

        /// <summary>
        /// 摄像机切换视野
        /// </summary>
        public float CameraFieldOfViewAfterSwitch;

        /// <summary>
        /// 子弹中弹时摄像机运动位置距离坦克车头的距离比例
        /// </summary>
        public float OnHitCameraDistanceOnTankForward;

        /// <summary>
        /// 火箭炮炮弹中弹后，摄像机回到切换前位置的时间
        /// </summary>
        public float ResetCameraTimeAfterHit;

        /// <summary>
        /// 火箭炮特写中弹后摄像机保持不动的特写保持的时间
        /// </summary>
        public float CameraKeepDurationTimeAfterOnHit; 

        /// <summary>
        /// 网格延迟隐藏的时间
        /// </summary>
        public float MeshDelayHideTime;

        /// <summary>
        /// 网格延迟显示的时间
        /// </summary>
        public float MeshDelayShowTime;
    }
}
