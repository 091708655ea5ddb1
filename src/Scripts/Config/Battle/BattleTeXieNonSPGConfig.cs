namespace com.bribevex.Common
{
    /// <summary>
    /// Adds automatic camera playback and a leftward camera move to the shared base. The two
    /// *Percent fields are ratios, not distances, unlike the OnHitCameraDistanceOnTankForward
    /// fields of the SPG and rocket gun classes.
    /// </summary>
    public class BattleTeXieNonSPGConfig : BattleTeXieAbstractConfig
    {
        /// <summary>
        /// 摄像机自动动画的资源目录
        /// </summary>
        public string BulletAutoCameraResourcePath;

        /// <summary>
        /// 摄像机自动动画播放的时间
        /// </summary>
        public float BulletAutoCameraMoveTime;

        /// <summary>
        /// 摄像机自动动画跟随子弹运动的时间
        /// </summary>
        public float BulletAutoCameraFollowTime;

        /// <summary>
        /// 摄像机中弹时的运动位置距离坦克车头的距离的比例
        /// </summary>
        public float OnHitCameraDistancePercentOnTankForward;

        /// <summary>
        /// 摄像机左移动速度
        /// </summary>
        public float CameraMoveLeftSpeed;

        /// <summary>
        /// 摄像机从中心点开始左移的距离
        /// </summary>
        public float CameraStartLeftMoveDistance;

        /// <summary>
        /// 攻击方摄像机自动动画运动比例
        /// </summary>
        public float StartAutoCameraDistancePercent;

        /// <summary>
        /// 子弹飞行弯曲度
        /// </summary>
        public float BulletFlyCurvyBias;
    }
}
