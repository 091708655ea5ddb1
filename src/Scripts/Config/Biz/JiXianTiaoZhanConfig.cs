using UnityEngine;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// Settings for the timed challenge. The bullet values are speeds, not durations, so flight
    /// time grows with distance: a distance of 10 at a speed of 5 takes 2. BoundaryPositionUp and
    /// BoundaryPositionDown are kept as a separate upper and lower coordinate.
    /// </summary>
    public class JiXianTiaoZhanConfig : JsonData
    {
        /// <summary>
        /// 坦克入场Time
        /// </summary>
        public float TankEntranceTime;
        
        /// <summary>
        /// 坦克站立扬尘持续Time
        /// </summary>
        public float TankStopMoveSmokeDurationTime;
        
        /// <summary>
        /// 子弹出现时间位置
        /// </summary>
        public float BulletAppearTimeAfterFire;
        
        /// <summary>
        /// 下半场打击特效创建延迟时间
        /// </summary>
        public float BulletCreateDelayTimeOfSecondHalf;
        
        /// <summary>
        /// 伤害重复时间
        /// </summary>
        public float ShangHaiFuZiDurationTime;
        
        /// <summary>
        /// 血量和大小延迟改变时间
        /// </summary>
        public float HpChangeDelayTime;
        
        /// <summary>
        /// 血量和大小的改变时间
        /// </summary>
        public float HpChangeTime;
        
        /// <summary>
        /// SPG击中值
        /// </summary>
        public float SPGHitDurationTime;
        
        /// <summary>
        /// 坦克消失的Time
        /// </summary>
        public float TankDeathDurationTime;
        
        /// <summary>
        /// 连击特效和碾压特效时间
        /// </summary>
        public float LianShengOrNianYaDurationTime;
        
        /// <summary>
        /// 子弹模型ID
        /// </summary>
        public int BulletModelId;
        
        /// <summary>
        /// 非SPG子弹速度
        /// </summary>
        public float NoSpgBulletFlySpeed;
        
        /// <summary>
        /// SPG子弹速度
        /// </summary>
        public float SpgBulletFlySpeed;
        
        /// <summary>
        /// 进攻方子弹飞行弧度
        /// </summary>
        public float AttackerBulletFlyAngle;
        
        /// <summary>
        /// 防守方子弹飞行弧度
        /// </summary>
        public float DefenderBulletFlyAngle;

        /// <summary>
        /// 限时挑战的上边界坐标
        /// </summary>
        public Vector2 BoundaryPositionUp;

        /// <summary>
        /// 限时挑战的下边界坐标
        /// </summary>
        public Vector2 BoundaryPositionDown;
    }
}
