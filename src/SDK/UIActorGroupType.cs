/*
 * Invalid is -1, the real groups run from 0 to 2, and Count is 3, the number of real groups.
 */
namespace com.bribevex.SDK
{
    public enum UIActorGroupType
    {
        Invalid = -1,
        Default,                                    // 默认界面
        TankSkillSelectShowSkillButton,             // 坦克技能选择界面-技能列表
        TankSkillSelectShowTargetSelectPanel,       // 坦克技能选择界面-技能目标选择面板
        Count,
    }
}
