using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Tuning values for battle playback. Every member is a plain field except
    /// CameraAmendFieldOfView, which is derived from CameraBornFieldOfView on each read.
    /// CombatTimeScales holds one entry per selectable battle speed.
    /// </summary>
    public class BattleConfig : JsonData
    {
        /// <summary>
        /// 音源的混合度（2D到3D）
        /// </summary>
        public float AudioSouceSpatialBlend;

        /// <summary>
        /// 音源的最小距离
        /// </summary>
        public float AudioSouceMinDistance;

        /// <summary>
        /// 音源的最大距离
        /// </summary>
        public float AudioSouceMaxDistance;
        
        /// <summary>
        /// 战斗时间缩放数据
        /// </summary>
        public CombatTimeScaleData[] CombatTimeScales;

        /// <summary>
        /// 名将战斗的播放时长
        /// </summary>
        public float MingJiangCombatPlayTime;
        /// <summary>
        /// 名将战斗的播放时长
        /// </summary>
        public float MingJiangCombatPlayOpenBackTime;

        /// <summary>
        /// 坦克头顶上方战斗UI通用偏移
        /// </summary>
        public Vector2 TankHeadUpCombatUIOffset;

        /// <summary>
        /// 坦克头顶上方战斗UI之间的距离
        /// </summary>
        public Vector2 TankHeadUpCombatUIDistance;

        /// <summary>
        /// 坦克头顶右侧战斗UI通用偏移
        /// </summary>
        public Vector2 TankHeadRightCombatUIOffset;

        /// <summary>
        /// 坦克头顶右侧战斗UI之间的距离
        /// </summary>
        public Vector2 TankHeadRightCombatUIDistance;

        /// <summary>
        /// 坦克头顶下方战斗UI通用偏移
        /// </summary>
        public Vector2 TankHeadDownCombatUIOffset;

        /// <summary>
        /// 坦克头顶Buff相关UI在上方属性和Buff显示多长时间之后显示
        /// </summary>
        public float TankHeadRightShowTimeAfterUpOfAttributeAndBuff;

        /// <summary>
        /// 坦克头顶Buff在坦克中弹之后显示多长时间之后
        /// </summary>
        public float TankBuffShowTimeAfterDamageOfHit;

        /// <summary>
        /// 坦克头顶Buff在坦克行动后显示多长时间之后
        /// </summary>
        public float TankBuffShowTimeAfterAction;

        /// <summary>
        /// 不同类型的Buff显示时间间隔
        /// </summary>
        public float DifferentTypeBuffShowIntervalTime;

        /// <summary>
        /// 特技触发显示之间的时间间隔
        /// </summary>
        public float TejihpTriggerShowIntervalTime;

        /// <summary>
        /// 坦克发射前旋转速度
        /// </summary>
        public float TankRotateSpeedBeforeFire;

        /// <summary>
        /// 非坦克发射前旋转速度
        /// </summary>
        public float NonTankRotateSpeedBeforeFire;

        /// <summary>
        /// 行动之间的时间间隔
        /// </summary>
        public float ActionIntervalTime;

        /// <summary>
        /// 技能立绘从开始到播放的延迟时间
        /// </summary>
        public float SkillLiHuiDelayTime;

        /// <summary>
        /// 技能立绘播放的持续时间
        /// </summary>
        public float SkillLiHuiDurationTime;

        /// <summary>
        /// 暴击立绘播放持续时间
        /// </summary>
        public float BaoDouDurationTime;

        /// <summary>
        /// SPG子弹发射完毕之后弹飞行的时间
        /// </summary>
        public float SPGBulletAppearTimeAfterFire;
        
        /// <summary>
        /// 非SPG子弹发射完毕之后子弹飞行的时间
        /// </summary>
        public float NonSPGBulletAppearTimeAfterFire;

        /// <summary>
        /// 头目SPG子弹发射完毕之后子弹飞行的时间
        /// </summary>
        public float BossSPGBulletAppearTimeAfterFire;

        /// <summary>
        /// SPG子弹弯曲的飞行特效资源路径
        /// </summary>
        public string SPGBulletFlyCurvyPrefabResourcePath;

        /// <summary>
        /// 非SPG子弹弯曲的飞行特效资源路径
        /// </summary>
        public string NonSPGBulletFlyCurvyPrefabResourcePath;

        /// <summary>
        /// SPG子弹的飞行时间
        /// </summary>
        public float SPGBulletFlyDurationTime;

        /// <summary>
        /// 非SPG子弹的飞行时间
        /// </summary>
        public float NonSPGBulletFlyDurationTime;

        /// <summary>
        /// 子弹中弹后的停留时间
        /// </summary>
        public float BulletKeepTimeAfterHit;

        /// <summary>
        /// SPG子弹中弹后的停留时间
        /// </summary>
        public float SPGBulletKeepTimeAfterHit;

        /// <summary>
        /// 暴击摄像机震动资源路径
        /// </summary>
        public string BaoJiCameraShakeResourcePath;

        /// <summary>
        /// 暴击摄像机震动时间
        /// </summary>
        public float BaoJiCameraShakeTime;

        /// <summary>
        /// 摄像机每一帧的运动执行次数
        /// </summary>
        public int CameraMotionExcuteCountPerFrame;

        /// <summary>
        /// 摄像机出生视野角度
        /// </summary>
        public float CameraBornFieldOfView;
        
        /// <summary>
        /// 摄像机修正视野角度，根据UI分辨率自动调整
        /// </summary>
        public float CameraAmendFieldOfView
        {
            // Nothing is cached, so the result follows the current ScreenDevice state each time it
            // is read.
            get
            {
                // On over-scaled screens the configured base angle is used unchanged.
                if (ManagerMediator.ScreenDevice.IsOverScale)
                {
                    return CameraBornFieldOfView;
                }
                // Each 0.1 of ratio difference adds 1 degree. For example, 40 + 0.3 * 10 gives 43.
                // A negative difference narrows the view instead.
                return CameraBornFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10;
            }
        }

        /// <summary>
        /// 非特写攻击特写伪特写之间的延时
        /// </summary>
        public float NonTeXieDelayTime;

        /// <summary>
        /// 非特写攻击特写伪特写之间的延时
        /// </summary>
        public float NonTeXieActionDelayTime;

        /// <summary>
        /// 头目所属的模板ID
        /// </summary>
        public int BossTemplateId;

        /// <summary>
        /// 世界头目所属的模板ID
        /// </summary>
        public int WorldBossTemplateId;

        /// <summary>
        /// SPG子弹飞行最高点到炮台开炮点的距离,第一个数字表示坦克是否播放特写动画，第二个标识坦克造型和炮台数量是否为1
        /// </summary>
        public float[] DistanceFromSPGBulletFlyHighestPointToMuzzle;

        /// <summary>
        /// 战斗开始前的预Buff播放时间
        /// </summary>
        public float CombatStartPreBuffPlayTime;

        /// <summary>
        /// Marked Serializable so the entries of the CombatTimeScales array can be serialized as
        /// nested objects.
        /// </summary>
        [Serializable]
        public class CombatTimeScaleData
        {
            /// <summary>
            /// 时间缩放倍数
            /// </summary>
            public float TimeScale;

            /// <summary>
            /// Only the string form is serialized. _icon has no SerializeField, so it is rebuilt
            /// from this string.
            /// </summary>
            [SerializeField]
            private string _iconString;
            /// <summary>
            /// 战斗速度图标
            /// </summary>
            public SpriteId Icon 
            {
                // Parses _iconString on every read and overwrites _icon, so the string is the
                // source of truth. TypeUtils.GetEnumInvalid<SpriteId>() is passed as the second
                // argument, the same value _icon starts with.
                get 
                { 
                    _icon = StringUtils.ToEnum<SpriteId>(_iconString, TypeUtils.GetEnumInvalid<SpriteId>());
                    return _icon;
                }
                set
                {
                    // Both fields are written so that a later get parses the enum name produced by
                    // ToString back to the same value.
                    _icon = value;
                    _iconString = value.ToString();
                }
            }

            /// <summary>
            /// 战斗速度显示字符串
            /// </summary>
            public string ShowString;

            /// <summary>
            /// 角色等级要求
            /// </summary>
            public int RequiredHumanLevel;

            /// <summary>
            /// VIP等级要求
            /// </summary>
            public int RequiredVipLevel;

            /// <summary>
            /// 战斗速度内部图标
            /// </summary>
            private SpriteId _icon = TypeUtils.GetEnumInvalid<SpriteId>();
        }
    }
}
