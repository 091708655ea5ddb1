using UnityEngine;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// Settings for the JiaoFei scene. Tank motion is given both as speeds and as arrival times.
    /// AutoZhuiJiNeedLevel and AutoZhuiJiNeedVIPLevel are floats even though they hold levels.
    /// DropEndPositions holds Y values only. OnceDropCount and TotalDropCount are separate: 20 in
    /// total at 5 per wave fills four waves.
    /// </summary>
    public class JiaoFeiConfig : JsonData
    {
        /// <summary>
        /// 追击横幅展示时间
        /// </summary>
        public float ZhuiJiHengFuTime;

        /// <summary>
        /// 一键缴费开火间隔时间
        /// </summary>
        public float OneKeyJiaoFeiIntervalTime;

        /// <summary>
        /// 额外奖励宝箱特效生命周期
        /// </summary>
        public float QiYuBoxEffectLifeTime;

        /// <summary>
        /// 摄像机视野角度
        /// </summary>
        public float CameraFieldOfView;

        /// <summary>
        /// 攻击方坦克速速
        /// </summary>
        public float AttackerTankSpeed;

        /// <summary>
        /// 防守方坦克速速
        /// </summary>
        public float DefenderTankSpeed;

        /// <summary>
        /// 头目坦克速速
        /// </summary>
        public float BossSpeed;

        /// <summary>
        /// 攻击方坦克到达侦查点时间
        /// </summary>
        public float AttackerTankEntranceTime;

        /// <summary>
        /// 头目到达固定点时间
        /// </summary>
        public float BossEntranceTime;

        /// <summary>
        /// 坦克缴费后出现延时
        /// </summary>
        public float TankRefreshDelayTime;

        /// <summary>
        /// 坦克发射子弹时间间隔
        /// </summary>
        public float TankFireIntervalTime;

        /// <summary>
        /// 自动追击解锁等级
        /// </summary>
        public float AutoZhuiJiNeedLevel;

        /// <summary>
        /// 自动追击解锁VIP等级
        /// </summary>
        public float AutoZhuiJiNeedVIPLevel;

        /// <summary>
        /// 自动追击发射子弹时间间隔
        /// </summary>
        public float AutoZhuiJiFireIntervalTime;

        /// <summary>
        /// 子弹从攻击方坦克发射后飞行到目标的飞行时间
        /// </summary>
        public float BulletFlyDurationTime;
        
        /// <summary>
        /// /头目警报坦克摩托车车头灯亮显示时间（-缴费触发头目光环改为头目出现特效显示，删除本参数）
        /// </summary>
        public float BossAlarmTime;

        /// <summary>
        /// 移除移动背景速度
        /// </summary>
        public float BackgroundMoveSpeed;

        /// <summary>
        /// 侦查坦克模板ID
        /// </summary>
        public int DefaultTankTemplateId;

        /// <summary>
        /// 挑战者坦克出生点
        /// </summary>
        public PointData AttackerBornPoint;

        /// <summary>
        /// 挑战者坦克侦查点
        /// </summary>
        public PointData AttackerPoint;

        /// <summary>
        /// 当防守方坦克行动时的位置
        /// </summary>
        public PointData DefenderPoint;

        /// <summary>
        /// 当防守方坦克为Boss时在左侧的位置（Boss在左侧时，旋转角度为Vector3（0,-180,0））
        /// </summary>
        public PointData BossDefenderPoint;

        /// <summary>
        /// 当Boss出现时的位置
        /// </summary>
        public PointData BossBornPoint;
        /// <summary>
        /// 名将匣掉落物品时向上移动的时间
        /// </summary>
        public float DropWuPinUpMoveTime;
        /// <summary>
        /// 名将匣掉落物品时向左移动的速度
        /// </summary>
        public float DropWuPinLeftMoveSpeed;
        /// <summary>
        /// 名将匣掉落物品时向左移动结束点X坐标
        /// </summary>
        public float DropWuPinLeftMoveEndX;
        /// <summary>
        /// 名将匣掉落物品时一波掉落的数量
        /// </summary>
        public int OnceDropCount;
        /// <summary>
        /// 名将匣掉落物品时总共掉落的数量
        /// </summary>
        public int TotalDropCount;
        /// <summary>
        /// 名将匣掉落物品时开始的Y坐标 ps：X坐标是随机
        /// </summary>
        public Vector2 DropStartPosition;
        /// <summary>
        /// 名将匣掉落物品时结束的Y坐标 ps：X坐标是随机 ps2：结束点有四种情况 2代表2行
        /// </summary>
        public float[] DropEndPositions;
        /// <summary>
        /// 名将匣掉落物品时奖励经验上飘的结束Y坐标 X坐标根据奖励的变化而变化
        /// </summary>
        public Vector2 ExpUpEndPosition;
        /// <summary>
        /// 名将匣掉落物品时奖励超频上飘的结束Y坐标 X坐标根据奖励的变化而变化
        /// </summary>
        public Vector2 ChaoPiaoUpEndPosition;
    }
}
