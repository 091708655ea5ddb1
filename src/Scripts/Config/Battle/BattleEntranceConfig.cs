namespace com.bribevex.Common
{
    /// <summary>
    /// Entrance animation settings, split into a Small* group and a BigEntrance* group. This class
    /// does no validation, so keeping move speed, move time and total entrance time consistent with
    /// each other rests on the data.
    /// </summary>
    public class BattleEntranceConfig : JsonData
    {
        /// <summary>
        /// 小场景下入场动画时坦克移动的速度
        /// </summary>
        public float SmallEntranceTankMoveSpeed;

        /// <summary>
        /// 小场景下入场动画时坦克的移动时间
        /// </summary>
        public float SmallEntranceTankMoveTime;

        /// <summary>
        /// 小场景下入场动画的结束时间
        /// </summary>
        public float SmallEntranceTime;

        /// <summary>
        /// 大场景下入场动画站立的主炮下标
        /// </summary>
        public int BigEntranceMainTankStandIndex;

        /// <summary>
        /// 大场景下入场动画时自动相机动画的资源路径
        /// </summary>
        public string BigEntranceAutoCameraResourcePath;

        /// <summary>
        /// 大场景下入场动画时坦克移动的速度
        /// </summary>
        public float BigEntranceTankMoveSpeed;

        /// <summary>
        /// 大场景下入场动画时坦克的移动时间
        /// </summary>
        public float BigEntranceTankMoveTime;

        /// <summary>
        /// 大场景下入场动画的时间
        /// </summary>
        public float BigEntranceTime;

        /// <summary>
        /// 大场景下入场后相机运动一段时间
        /// </summary>
        public float CameraMoveTimeAfterTankStop;

        /// <summary>
        /// 坦克入场后旋转时间
        /// </summary>
        public float TankRotateTimeAfterEntrance;

        /// <summary>
        /// 其他非坦克入场后旋转时间
        /// </summary>
        public float NonTankRotateTimeAfterEntrance;

        /// <summary>
        /// 大场景下入场动画站时摄像机在主炮前方的距离
        /// </summary>
        public float BigEntranceCameraDistanceOnMainTankForward;

        /// <summary>
        /// 大场景下入场动画摄像机Y坐标变化时间
        /// </summary>
        public float BigEntranceCameraPositionYTime;

        /// <summary>
        /// 大场景下入场动画摄像机Y方向旋转变化时间
        /// </summary>
        public float BigEntranceCameraEulerAngleYTime;

        /// <summary>
        /// 大场景下入场动画摄像机半径变化时间
        /// </summary>
        public float BigEntranceCameraRadiusTime;

        /// <summary>
        /// 大场景下入场动画摄像机旋转的时间
        /// </summary>
        public float BigEntranceCameraRotationTime;
    }
}
