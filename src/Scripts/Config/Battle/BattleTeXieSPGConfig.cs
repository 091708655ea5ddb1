using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// The camera-switch fields repeat those in BattleTeXieRocketGunConfig.
    /// DistanceFromBulletFlyHighestPointToMuzzle is a single value here, while BattleConfig keeps
    /// an array of the same quantity.
    /// </summary>
    public class BattleTeXieSPGConfig : BattleTeXieAbstractConfig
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
        /// 摄像机切换后停留的时间
        /// </summary>
        public float CameraKeepDurationTimeAfterSwitch;

        /// <summary>
        /// SPG炮弹飞行最高点到炮台开炮点的距离
        /// </summary>
        public float DistanceFromBulletFlyHighestPointToMuzzle;

        /// <summary>
        /// 炮弹中弹时摄像机运动位置距离坦克车头的距离比例
        /// </summary>
        public float OnHitCameraDistanceOnTankForward;
    }
}
