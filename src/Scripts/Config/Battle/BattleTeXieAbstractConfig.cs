namespace com.bribevex.Common
{
    /// <summary>
    /// Abstract base for BattleTeXieNonSPGConfig, BattleTeXieSPGConfig and
    /// BattleTeXieRocketGunConfig; it cannot be instantiated itself. The go-down and go-up camera
    /// phases each have separate durations for Y position, Y euler angle, radius and rotation, so
    /// one channel may finish before the others.
    /// </summary>
    public abstract class BattleTeXieAbstractConfig : JsonData
    {
        /// <summary>
        /// 坦克发射完毕之后结束的时间
        /// </summary>
        public float EndTimeAfterFire;

        /// <summary>
        /// 特写过程中的时间缩放倍率
        /// </summary>
        public float TimeScale;

        /// <summary>
        /// 特写过程中的时间缩放出现时间
        /// </summary>
        public float TimeScaleAppearTimeAfterFire;

        /// <summary>
        /// 特写过程中的时间缩放持续时间
        /// </summary>
        public float TimeScaleDurationTime;

        /// <summary>
        /// 特写子弹出现的时间
        /// </summary>
        public float BulletAppearTimeAfterFire;

        /// <summary>
        /// 特写子弹的飞行持续时间
        /// </summary>
        public float BulletFlyDurationTime;

        /// <summary>
        /// 击中时的摄像机动画
        /// </summary>
        public string CameraAnimationOnHitPrefabResourcePath;

        /// <summary>
        /// 击中后摄像机动画保留的时间
        /// </summary>
        public float CameraAnimationOnHitTime;

        /// <summary>
        /// 特写阶段摄像机下去动画时间
        /// </summary>
        public float GoDownCameraPositionYTime;

        /// <summary>
        /// 特写阶段摄像机下去动画Y方向欧拉角的变化时间
        /// </summary>
        public float GoDownCameraEulerAngleYTime;

        /// <summary>
        /// 特写阶段摄像机下去动画半径变化时间
        /// </summary>
        public float GoDownCameraRadiusTime;

        /// <summary>
        /// 特写阶段摄像下去动画机旋转的时间
        /// </summary>
        public float GoDownCameraRotationTime;

        /// <summary>
        /// 特写阶段摄像机上去动画时间
        /// </summary>
        public float GoUpCameraPositionYTime;

        /// <summary>
        /// 特写阶段摄像机上去动画Y方向欧拉角的变化时间
        /// </summary>
        public float GoUpCameraEulerAngleYTime;

        /// <summary>
        /// 特写阶段摄像机上去动画半径变化时间
        /// </summary>
        public float GoUpCameraRadiusTime;

        /// <summary>
        /// 特写阶段摄像机上去动画旋转的时间
        /// </summary>
        public float GoUpCameraRotationTime;

        /// <summary>
        /// 摄像机视野角度变化需要的时间
        /// </summary>
        public float CameraFieldOfViewChangeTime;

        /// <summary>
        /// 开炮前的等待时间
        /// </summary>
        public float FireWaitTime;

        /// <summary>
        /// 炮弹发射完切换炮台坦克最后一炮特效结束的时间
        /// </summary>
        public float LastShotEffectTimeAfterSwitch;
    }
}
