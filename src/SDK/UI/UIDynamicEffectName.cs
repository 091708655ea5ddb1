namespace com.bribevex.SDK.UI
{
    public enum UIDynamicEffectName
    {
        /// <summary>
        /// Prompt takes the implicit value 0, so QiPao = 1 follows directly and
        /// default(UIDynamicEffectName) is Prompt.
        /// </summary>
        Prompt,                         /* 通用——头顶通用提示效果；    指定参数：hit 传输类型: int ：0 普通伤害(攻击银，DamageNum)、1 火焰伤害(Fire)、 2-1 自己暴击 (Hit)、2-2 敌方暴击(Down) 、2-3 单体治理(add)、2-5 全体治理(qunAdd)； hp 类型: DamageValue； pos 类型: Vector3(=3D有参)/Pos2(=2D有参位置)-可选**/
        QiPao = 1,
        Tower = 2,
        TwrFloor = 3,
        TipTower = 4,

        Monster = 5,/* 测试/用于展示对应类型的怪物，具体怪物可以参考备注，只需要对应参数就行 */
        /// <summary>
        /// Monster_1 to Monster_9 are 6 to 14, so Monster_n is n + 5.
        /// </summary>
        Monster_1 = 6, /* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_2 = 7,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_3 = 8,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_4 = 9,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_5 = 10,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_6 = 11,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_7 = 12,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_8 = 13,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */
        Monster_9 = 14,/* 里面需要传参 monster 对应参数值 = Monster; IsStop 类型：Bool => 停止移动 */

        TxCritical = 15,        /* 显示暴击字样动画 */
        TxDamage = 16,          /*伤害特效头顶*/
        TxtClaimGold = 17,     /*嘉奖？文本头顶*/

        SpineYun = 18,          /* 死亡云 */
        SpineMenZhuangji = 19,
        TowerBlock = 20,
        RedCoin = 21,   /* 红包金币 */
        TreasureBox = 22,/* 宝箱 */
        IconEffect = 23,/* 技能伤害 */
        BossComing = 24,/* boss入境动效 */
        BigLevelChange = 25,/* 大关卡切换动效 */
        PassLevelRedPacket = 26,/* 通过获得红包 */
        spineMerge = 27,/* 合成填入的spine */
        SkillJiasu = 28,/*技能加速的特效 */
        /// <summary>
        /// Zidan_01 to Zidan_11 run from 29 to 39, so Zidan_n is n + 28.
        /// </summary>
        Zidan_01 = 29,/*子弹 炮弹弹道 少量带空气阻力*/
        Zidan_02 = 30,/*子弹 曳光弹 少量带空气阻力*/
        Zidan_03 = 31,/*子弹 火箭弹  小型炮弹*/
        Zidan_04 = 32,/*子弹 空气阻力无*/
        Zidan_05 = 33,/*子弹 空气阻力无*/
        Zidan_06 = 34,/*子弹 大型火箭弹，弧线弹道*/
        Zidan_07 = 35,/*子弹 空气阻力无*/
        Zidan_08 = 36,/*子弹 空气阻力无*/
        Zidan_09 = 37,/*子弹 空气阻力无*/
        Zidan_10 = 38,/*子弹 空气阻力无*/
        Zidan_11 = 39,/*子弹 大炮炮弹*/
        /// <summary>
        /// The Kaihuo numbers skip 05 to 08, so Kaihuo_09 is 44, not 48.
        /// </summary>
        Kaihuo_01 = 40,/*子弹开火特效*/
        Kaihuo_02 = 41,
        Kaihuo_03 = 42,
        Kaihuo_04 = 43,
        Kaihuo_09 = 44,
        /// <summary>
        /// Baozha likewise jumps from 03 to 09, which gives Baozha_09 the value 48.
        /// </summary>
        Baozha_01 = 45,/*子弹爆炸特效*/
        Baozha_02 = 46,
        Baozha_03 = 47,
        Baozha_09 =48,
    }
}
