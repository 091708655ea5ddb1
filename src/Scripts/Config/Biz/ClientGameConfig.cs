using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Client gameplay and UI settings. The shadow paths form a grid of attacker or defender, times
    /// morning, noon or dusk, times base or turret, giving twelve paths. DefaultHallTankTemplateIds
    /// is an array while DefaultZhuanJingTankTemplateIds is a List, so they are read differently.
    /// Only HallCameraAmendFieldOfView is computed. SkipVipLimit and ShiLianSkipVipLimit are
    /// separate limits, and RequestTickTime is an int, unlike the float timings around it.
    /// </summary>
    [Serializable]
    public class ClientGameConfig : JsonData
    {
        /// <summary>
        /// 关卡界面ScrollView的Content额外宽度
        /// </summary>
        public float StageScrollViewContentExtraWidth;

        /// <summary>
        /// 坦克速度Shader值的比率
        /// </summary>
        public float TankSpeedShaderValueRate;

        /// <summary>
        /// 攻击方坦克底盘阴影资源路径-早-不要用
        /// </summary>
        public string TankBaseAttackMorningShadowResourcePath;

        /// <summary>
        /// 攻击方坦克炮台阴影资源路径-早
        /// </summary>
        public string TankTurretAttackMorningShadowResourcePath;

        /// <summary>
        /// 攻击方坦克底盘阴影资源路径中-午
        /// </summary>
        public string TankBaseAttackNoonShadowResourcePath;

        /// <summary>
        /// 攻击方坦克炮台阴影资源路径-中
        /// </summary>
        public string TankTurretAttackNoonShadowResourcePath;

        /// <summary>
        /// 攻击方坦克底盘阴影资源路径-晚
        /// </summary>
        public string TankBaseAttackDuskShadowResourcePath;

        /// <summary>
        /// 攻击方坦克炮台阴影资源路径-晚
        /// </summary>
        public string TankTurretAttackDuskShadowResourcePath;

        /// <summary>
        /// 防守方坦克底盘阴影资源路径-早-不要用
        /// </summary>
        public string TankBaseDefendMorningShadowResourcePath;

        /// <summary>
        /// 防守方坦克炮台阴影资源路径-早
        /// </summary>
        public string TankTurretDefendMorningShadowResourcePath;

        /// <summary>
        /// 防守方坦克底盘阴影资源路径-中-午
        /// </summary>
        public string TankBaseDefendNoonShadowResourcePath;

        /// <summary>
        /// 防守方坦克炮台阴影资源路径-中
        /// </summary>
        public string TankTurretDefendNoonShadowResourcePath;

        /// <summary>
        /// 防守方坦克底盘阴影资源路径-晚
        /// </summary>
        public string TankBaseDefendDuskShadowResourcePath;

        /// <summary>
        /// 防守方坦克炮台阴影资源路径-晚
        /// </summary>
        public string TankTurretDefendDuskShadowResourcePath;

        /// <summary>
        /// 竞技场跟中排坦克位置
        /// </summary>
        public Vector2 ArenaRankPosFirst;

        /// <summary>
        /// 竞技场排名X轴偏移量
        /// </summary>
        public int ArenaRankPosWidth;

        /// <summary>
        /// 竞技场排名Y轴偏移量
        /// </summary>
        public int ArenaRankPosHight;

        /// <summary>
        /// 战斗小报发送最小时间间隔
        /// </summary>
        public float BattleReportMinSendIntervalTime;
        
        /// <summary>
        /// 模型部件-头部的向上偏移高度
        /// </summary>
        public float ModelHeadHeightOffset;

        /// <summary>
        /// 模型部件-头部忽略偏移量时，对头顶浮空UI的偏移
        /// </summary>
        public Vector2 ModelHeadUIIgnorePositionOffset;

        /// <summary>
        /// 模型部件-头部对上方战斗UI的偏移
        /// </summary>
        public Vector2 ModelHeadUpCombatUIOffset;

        /// <summary>
        /// 是否启用新手引导
        /// </summary>
        public bool EnableBeginnerGuide;

        /// <summary>
        /// 登录和大厅的坦克存放的标识物的节点路径
        /// </summary>
        public string LoginAndHallFlagPath;

        /// <summary>
        /// 默认的坦克模板ID，注意这个是虚拟坦克，id从279到281。
        /// </summary>
        public int[] DefaultHallTankTemplateIds;

        /// <summary>
        /// 转晶的默认坦克Id。
        /// </summary>
        public List<int> DefaultZhuanJingTankTemplateIds;

        /// <summary>
        /// 坦克初始进阶等级,存储进阶数量，一开始为1阶。
        /// </summary>
        public int DefaultTankJinJieLevel;

        /// <summary>
        /// 展示图纸：三兄弟才会显示。
        /// </summary>
        public int DefaultShowTuZhuangTemplateId;

        /// <summary>
        /// 大厅摄像机点击坦克滑动速率
        /// </summary>
        public float HallCameraSwipeSpeedRate;

        /// <summary>
        /// 大厅摄像机点击坦克后自动滑动的时间
        /// </summary>
        public float HallCameraSwipeMoveTime;

        /// <summary>
        /// 大厅摄像机视野角度，该参数为5K分辨率下的摄像机设置。
        /// </summary>
        public float HallCameraFieldOfView;

        /// <summary>
        /// UI界面坦克移动速度
        /// </summary>
        public float UITankMoveSpeed;

        /// <summary>
        /// 大厅坦克出现时间
        /// </summary>
        public float HallTankAppearTime;

        /// <summary>
        /// 大厅坦克移动时间
        /// </summary>
        public float HallTankMoveTime;

        /// <summary>
        /// 抽卡时坦克开走时间
        /// </summary>
        public float DrawCardTankMoveTime;

        /// <summary>
        /// 坦克从抽卡点移动到出生点的时间
        /// </summary>
        public float DrawCardTankMoveToStopPointTime;

        /// <summary>
        /// 坦克从出生点移动到抽卡点后保留的时间
        /// </summary>
        public float DrawCardTankStayTime;

        /// <summary>
        /// 展示完坦克发起第一次战斗剧情延迟播放时间
        /// </summary>
        public float StoryOnePlayDelayTime;

        /// <summary>
        /// 展示完坦克发起第一次战斗剧情后的摄像机动画播放时间
        /// </summary>
        public float StoryOnePlayTime;

        /// <summary>
        /// 第一次战斗剧情播放完坦克摄像机停留时间
        /// </summary>
        public float StoryOnePlayStayTime;

        /// <summary>
        /// 缴费完成后坦克摄像机停留时间
        /// </summary>
        public float JiaoFeiRewardShowTime;

        /// <summary>
        /// 战车阵坦克旋转速度
        /// </summary>
        public float TankArrayTankRotationSpeed;
        
        /// <summary>
        /// 打开世界关卡界面的点击缩放灵敏度
        /// </summary>
        public float WorldMapZoomSensitivity;

        /// <summary>
        /// 第一次战斗关使用的战斗回放数据ID
        /// </summary>
        public int FirstBattlePlayRoundId;

        /// <summary>
        /// 名将匣模板id
        /// </summary>
        public int MingJiangBoxId;
        /// <summary>
        /// 开启名将匣的钥匙模板id
        /// </summary>
        public int GlodBoxKeyId;

        /// <summary>
        /// 世界关卡界面摄像机视野角度，该参数为5K分辨率下的摄像机设置。
        /// </summary>
        public float HallCameraAmendFieldOfView
        {
            // Unlike BattleConfig.CameraAmendFieldOfView, there is no IsOverScale check here;
            // ScreenRatioDiff * 10 is always added. For example, 60 + 0.2 * 10 gives 62. The value
            // is recomputed on every read.
            get { return HallCameraFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10; }
        }

        /// <summary>
        /// 跳过战斗VIP等级限制
        /// </summary>
        public int SkipVipLimit;

        /// <summary>
        /// 实力跳过战斗VIP等级限制
        /// </summary>
        public int ShiLianSkipVipLimit;

        /// <summary>
        /// 请求tick间间隔时间
        /// </summary>
        public int RequestTickTime;
    }
}
