namespace com.bribevex.Common
{
    /// <summary>
    /// Rocket gun shell timings and heights. BulletDownFlyAngleCosValue stores a cosine rather than
    /// an angle, so sensible values lie between -1 and 1. For example, 0.5 corresponds to 60
    /// degrees and 1 to 0 degrees.
    /// </summary>
    public class BattleRocketGunConfig : JsonData
    {
        /// <summary>
        /// 火箭炮发射后子弹出现的时间
        /// </summary>
        public float BulletAppearTimeAfterFire;

        /// <summary>
        /// 大场景下入场动画摄像机旋转的时间
        /// </summary>
        public float BigEntranceCameraRotationTime;

        /// <summary>
        /// 火箭炮向上飞行的时间
        /// </summary>
        public float BulletUpFlyTime;

        /// <summary>
        /// 火箭炮向上飞行的高度
        /// </summary>
        public float BulletUpFlyDistance;

        /// <summary>
        /// 火箭炮向下飞行的时间
        /// </summary>
        public float BulletDownFlyTime;

        /// <summary>
        /// 火箭炮向下飞行的高度
        /// </summary>
        public float BulletDownFlyDistance;

        /// <summary>
        /// 火箭炮向下飞行落点与摄像机之间的角度余弦值
        /// </summary>
        public float BulletDownFlyAngleCosValue;

        /// <summary>
        /// 炮弹击中后的停留时间
        /// </summary>
        public float BulletKeepTimeAfterHit;

        /// <summary>
        /// 火箭炮子弹中弹后的停留时间
        /// </summary>
        public float SPGBulletKeepTimeAfterHit;

        /// <summary>
        /// 火箭炮发射后的下落的时间
        /// </summary>
        public float RocketEndTime;
    }
}
