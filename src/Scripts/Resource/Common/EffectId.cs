namespace com.bribevex.Common
{
	public enum EffectId
	{
		//战斗相关
		BattleStartSeparator		= 0,		//战斗开始特效起始分隔
		/// <summary>
		/// Battle effects lie strictly between BattleStartSeparator 0 and BattleEndSeparator 19999,
		/// so a range test between the two picks them out. A new battle effect must stay below
		/// 19999.
		/// </summary>
		Buff_Fire					= 1,		//buff特效火焰
		Buff_Smoke					= 2,		//buff特效烟雾
		
		//全局主动技能相关
		Other_AddEnergy 			= 10000,	//增加气  -  场景特效
		Other_FullEnergy 			= 10001,	//超级炸弹
		Other_BaoDou 				= 10002,	//捆绑炸弹
		Other_TankSelected_Attacker	= 10003,	//主动BUFF被选中时
		Other_TankSelected_MainTarget = 10004,	//主动BUFF被选中时对应单位影响到的持续作用效果
		Other_TankSelected_OtherTarget = 10005,	//主动BUFF被选中时其他受影响单位的持续作用效果
		HitGroundSmoke_AP			= 10006,	//AP
		BFX_Other_AddHeal			= 10007,	//客户端表现：治疗
		Other_TankSelected_Boss     = 10008,    //被选中的十字助威
		BFX_Buff_AddHealth          = 10009,    //客户端表现：回血
        BFX_Destroy_Death_ShaDai	= 10010,	//客户端表现：炸死沙袋
        BFX_Destroy_Hit_ShaDai      = 10011,    //客户端表现：命中沙袋
        BattleEndSeparator          = 19999,	//战斗特效结束分隔

        //追击炮相关
        ZhuiJi_Hit_AP           = 20000,        //击中
        ZhuiJi_Somek_Left       = 20001,        //左抛出
        ZhuiJi_Somek_Right      = 20002,        //右抛出

        /// <summary>
        /// This block starts at 30000, outside both separator ranges.
        /// </summary>
        Death_Public            = 30000,         //坦克血条减到0后的死亡特效
        TuanWar_Hit             = 30001,         //跳弹受击
        TuanWar_Hit_Ap          = 30002,         //ap受击

        /// <summary>
        /// Camouflage effects lie strictly between 40000 and 49999, so new ones belong inside that
        /// gap.
        /// </summary>
        MJStartSeparator		= 40000,		//迷彩特效起始分隔

	    MJBuff_Attack			= 40001,		//攻击力BUFF
	    MJBuff_Defense			= 40002,		//防御力BUFF
	    MJBuff_Energy			= 40003,		//能量BUFF
	    MJBuff_Tactic			= 40004,		//战术技能成功子弹BUFF
	    MJBuff_Tactic_All		= 40005,		//战术技能成功全场BUFF

	    MJDeBuff_Energy			= 40006,		//减速BUFF
	    
		MJEndSeparator			= 49999,		//迷彩特效结束分隔
		
		TJBuff_Attack			= 50000,		//攻击力BUFF
		TJBuff_Defense			= 50001,		//防御力BUFF
	}
}
