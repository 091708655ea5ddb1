namespace com.bribevex.Common
{
    /// <summary>
    /// Keys into the text dictionary. Each value must match a text id, so existing members must
    /// never be renumbered.
    /// </summary>
    public enum TextDictType
    {
        /// <summary>
        /// Members without an explicit value count up from here: Level1 is 1001 and TankPosPlus is
        /// 1019. Inserting a member inside this run shifts every later id.
        /// </summary>
        Percent = 1000,    // 百分比
        Level1,            // 十
        Level2,            // 百
        Plus,              // 加
        Minus,             // 减
        Multiply,          // 乘
        Wan,               // 万
        Days,              // 天
        CountDownTime,     // 倒流时间   
        Yi,                // 亿
        /// <summary>
        /// Used as a format string, with the damage text as its argument.
        /// </summary>
        BaoJi,            // 暴击
        /// <summary>
        /// Combine and ChangePos are the drag hints shown over a merge target or a swap target.
        /// </summary>
        Combine,          // 合成
        ChangePos,        // 更换位置
        WinRedPacket,      // 赢得红包
        LoseRedPacket,     // 遗失的红包
        WaitRedPacket,    // 等待开启
        OpenNewLevel,     // 解锁新关卡
        /// <summary>
        /// Formatted with the big and small pass ids to build the level name.
        /// </summary>
        PartAndLevel,    // 零件和等级
        TankPosNum,       // x个位置
        TankPosPlus,      //x个位置，需要+
        /// <summary>
        /// Starts a new implicit run: MinuteName is 5201, up to TimeAgo at 5207.
        /// </summary>
        SecondsName = 5200, //名字
        MinuteName,       //名字
        HourName,         //名字
        DayName,          //名字
        WeekName,         //名字
        MonthName,        //名字
        YearName,         //名字
        /// <summary>
        /// The 5200 run ends here. The next member restarts explicitly at 9500.
        /// </summary>
        TimeAgo,          //名字


        /// <summary>
        /// From here on values are explicit, so source order does not affect them.
        /// </summary>
        LoginBanBenXinXi = 9500,
        LoginMoRenFuWuQiMingCheng = 9501,
        ServerWithZone = 9502,
        LoginChooseServerTip = 9503,       //账号间隔打印

        BuyAready = 9504,
        Yuan = 9505,
        CurrentServerNoOpen = 9506,      // 服务器未开服

        /// <summary>
        /// The 10000 block holds red packet, phone exchange and tower battle texts. A new id here
        /// must not reuse an existing value.
        /// </summary>
        AntiAddictionTip = 10000,   // 防沉迷提示
        RedPacketCashTip1 = 10001, //红包 提领提示消息1  界面红包大小
        RedPacketCashTip2 = 10002,// 提领提示消息2  ，xxx前都有
        RedPacketCashTip3 = 10003, //提领提示消息3
        RedPacketGetPath = 10004,//红包 领取取红包途径  不知道后台是否实装
        RedPacketCashTip4 = 10005, //提领提示消息4
        RedPacketCashTip5 = 10006, //提领提示消息5
        RedPacketBalance = 10007,   //红包余额
        RedPacketCashTip6 = 10008,   //提领提示消息6
        RedPacketCashTip7 = 10009,   //提领提示消息7
        RedPacketCashTip8 = 10010,   //提领提示消息8
        RedPacketCashTip9 = 10011,   //提领提示消息9
        RedPacketRecordId = 10012, //红包记录 id
        RedPacketRecordDate = 10013,//红包记录 日期
        RedPacketRecordMoney = 10014,//红包记录 获得红包数量
        /// <summary>
        /// Listed before TurnTip but numbered after it; only the explicit value counts.
        /// </summary>
        CurMoney = 10016, //当前金额
        TurnTip = 10015,  	//恭喜抽中0.25元红包  抽到光了
        ReachMaxReceiveCount = 10017,  	//当天领取次数已满
        NoReachReceiveTime = 10018,  	//未达到领取时间
        CanReceiveTitle = 10019,  	//可领取
        CanReceiveTimeTitle = 10020,  	//可领取
        TheGoldCoinUpperLimit = 10021,  	//金币达到上限
        CoolingTime = 10022,  	//10分钟冷却时间
        VideoOpenTimeTitle = 10023,  	//10分钟冷却时间
        FreeTodayNumTitle = 10024,  	//每天可免费领取5次
        RedPacketNotReceiveLevelTitle = 10025,  	//红包已领取 需要分层数  红包未领取 到第？关领取
        NumLayerCanReceiveTitle= 10026,  	//第？关可领取
        TheGoldCoinEmpty= 10027,  	//金币已领取光
        PhoneProgressExchangeDes = 10028,  	//兑换手机进度是否能写None
        PhoneReceivedTitle = 10029,  	//已获得 %s/%s
        PhoneResidueDegreeTitle = 10030,  	//还差 %s 碎片兑换
        PhoneFragmentNotEnoughDes = 10031,  	//碎片不足
        PhoneExchangeTips = 10032,  	//恭喜你兑换成功能
        PhoneNotLuckNumDes = 10033,  	//红包积分不足
        PhoneRedPacketExchangeTips = 10034, // 恭喜抽中 %s 红包
        PhoneFreeLuckNumTitle = 10035,  	//今日免费
        PhoneGetMoreLuckNumTitle = 10036,  	//每日可获得
        PhoneVideoTaskDes = 10037,  	//获得 %s/%s 积分
        PhoneOpenRedPacketNumTaskDes = 10038,  	//获得 %s/%s 积分
        PhoneButtonReceiveTitle = 10039,  	//领取
        PhoneButtonNotCompleteTitle = 10040,  	//未完成
        PhoneButtonCompleteTitle = 10041,  	//已完成
        PhoneVideoLuckTitle = 10042,  	//奖励 x2
        ShowPromptSignalType1 = 10043,  	//颈环
        ShowPromptSignalType2 = 10044,  	//积分商城
        ShowPromptSignalType3 = 10045,  	//红包
        ShowPromptSignalType4 = 10046,  	//您可更换颈环了
        ParticipateButton = 10047,  	//开启 %s %s
        ShareNumberButton = 10048,  	//%s/3
        WatchVideoNumberButton = 10049,  	//%s/5
        NotWinTitle = 10050,  	//未中奖
        ToReceiveButton = 10051,  	//$%s待领取
        Building = 10052,  	//建设中
        WithdrawCashAdd = 10053, // 途径有%s
        Bet = 10054, //%s倍
        Unfinished = 10055, // 未完成
        Invitating = 10056, // 尚有%s进行中
        TiXianDes = 10057, // 距离提现需要:%s红包领取数量
        NextFreeDes = 10058, 	//下次免费:xx:xx
        ResidueDegreeDes = 10059, 	//0.2元提现序列 : 0/30
        RentCollectionNumDes = 10060, 	//免费3次领取  (1/3)
        RentCollectionNumDes1 = 10061, 	//广告次数已用完喔,分享也能 免费领取
        PiggyBankUpgradeDes = 10062, 	//升级提示
        PiggyBankLevel = 10063, 	//奖池等级
        FreeDes = 10064, 	//免费
        WithdrawalRequirement = 10065, 	//提现要求
        NumOfInvited = 10066, 	//已邀请人数
        DayEach = 10067, 	//时间
        DayOpenTitle = 10068, 	//每日开奖
        Insufficient = 10069, 	// 积分不足
        WithdrawalSchedule = 10070, 	//提现进度
        MyRedPacketTiXianTiTle1 = 10071, 	// 0.3元推荐提现
        MyRedPacketTiXianTiTle2 = 10072, 	//  0.25元推荐提现
        MyRedPacketTiXianTiTle3 = 10073, 	//  0.2元推荐提现
        MyRedPacketTiXianTiTle4 = 10074, 	//  0.15元推荐提现
        MyRedPacketTiXianTiTle5 = 10075, 	//  0.1元推荐提现
        MyRedPacketTiXianTiTle6 = 10076, 	//  0.05元推荐提现
        MyRedPacketTiXianTiTle7 = 10077, 	//  小额推荐提现(0.05元推荐提现)
        MyRedPacketTenYuanSignInDes = 10078, //  今日签到即可获得0.05余额
        MyRedPacketTenYuanLuckDes = 10079, //  抢10元
        MyRedPacketOneYuanTitle = 10080, //  1元(0.3元),2元(0.25元)
        MyRedPacketOneYuanDes = 10081, //  24小时领1个,每天可邀请1个好友
        MyRedPacketPiggyBankTitle = 10082, //  0.3元提现,0.25元提现,0.2元提现,0.15元提现,0.1元提现,0.05元提现
        MyRedPacketPiggyBankDes = 10083, //  达到1层可领1元
        MyRedPacketTiXian =10084,  	//  提现
        MyRedPacket = 10085,  	//  红包
        MyRedPacketTiXianWay = 10086,  	//  提现方式
        MyRedPacketUnableToBind = 10087,  	//  1. 无微信：无法绑定，提现和助力好友无效
        MyRedPacketWenXin = 10088, 	//  2. 文心：可获得助力好友的红包和游戏币
        MyRedPacketUnbounded = 10089, 	//  1. 无微信：无法绑定，提现和助力好友无效
        MyRedPacketBinding = 10090, 	//  2. 已绑定：可领取游戏币、助力好友和邀请好友得红包
        MyRedPacketRapidWithdrawal = 10091, 	//  快速提现(100%成功率,T+1转账,稳定性100%)
        MyRedPacketExclusive = 10092, 	//  独家提现(100%成功率)
        MyRedPacketTiXianAmount = 10093, 	//  提现金额
        MyRedPacketNextDay = 10094, 	//  次日16:00后到账，10分钟审核
        MyRedPacketActualAccount = 10095, 	//  实际到账
        MyRedPacketPiggyBank = 10096, 	//  奖池
        MyRedPacketLastTime = 10097, 	//  时间剩余
        MyRedPacketChouQuOpportunity = 10098, 	//  红包抽取今日机会
        MyRedPacketTiXianOpportunity = 10099, 	//  今日有X次提现红包的机会每次可以提现X.XX元
        MyRedPacketHuoDeOpportunity = 10100, // 今日有获得X次提现红包的机会，每次可以2倍红包，费用
        MyRedPacketThankEnjoy = 10101, 	//  感谢大家的体验
        MyRedPacketOneYuanTiXian = 10102, 	//  1元(0.3元)
        MyRedPacketDaLiangJinBi = 10103, 	//  游戏打金领取大量金币提升装甲攻击能力
        MyRedPacketFreeExtraction = 10104, 	//  同时可获得50%的提现红包
        MyRedPacketChooseBrand = 10105, 	//  同时可选择品牌软件进行试玩（试玩分为体验对局和体验广告）
        MyRedPacketChooseAgain = 10106, 	//  体验结束后可再次选择。
        MyRedPacketExtractionCeiling = 10107, 	//  提现额度上限
        MyRedPacketVideoChoose = 10108, 	//  视频随机选择包括0.2元0.25元0.3元
        MyRedPacketRenWuTiXian = 10109, 	// 任务提现机会
        MyRedPacketRenWuExtructions = 10110, 	//  1次规则为开发提现任务机会
        MyRedPacketFriendsHelp = 10111, 	//  好友助力
        MyRedPacketHOT = 10112, 	//  HOT
        MyRedPacketImmediateTiXian = 10113, 	//  立即提现
        MyRedPacketMattersAttention = 10114, 	//  本游戏属于娱乐休闲游戏为首次游戏玩家提供福利因为本用户为首次玩
        MyRedPacketTiXianExtructions = 10115, 	//  提现的机会都是没有免费，看广告，试玩游戏为条件
        MyRedPacketQianDao = 10116, 	//  签到此时可用
        MyRedPacketYiQianDao = 10117, 	//  已签到
        MyRedPacketQianDaoDemand = 10118, 	//  签到该需求还没线上
        MyRedPacketYuYue = 10119, 	//  预约
        MyRedPacketYiYuYue = 10120, 	//  已预约
        MyRedPacketWeiXinBinding = 10121, 	// 微信绑定减去看广告或试玩的时间
        MyRedPacketMeiTiXianOpportunity = 10122, 	//  每次提现红包获得的机会都是相同
        MyRedPacketPiggyBankLv = 10123, 	//  奖池等级越高今日获得提现小游戏的机会就越多
        MyRedPacketLackBalance = 10124, 	//  缺少余额
        MyRedPacketSIgnToday = 10125, 	//  已签到今日免费+1
        NoWithdrawRecord = 10126, 	//  暂无提现记录
        TankHurt = 10127, 	//  坦克损伤:
        UnLockTank = 10128, 	//  解锁新坦克
        GoldNotEnough = 10129, 	//  金币不足
        ConNotEnough = 10130, 	//  体力不足
        NoPosForTank = 10131, 	//  没有可放置坦克的位置
        ReachHighLevel = 10132, 	//  达到更高关卡后可解锁更高级的坦克
        ClaimGold = 10133, 	//  领取金币
        ClaimPhoneChip = 10134, 	//  领取手机碎片
        ClaimRedpacketChip = 10135, 	//  领取红包碎片
        ClaimFreeTank = 10136, 	//  领取免费坦克
        Guide1_1 = 10137, 	//  将坦克布置到相应位置
        Guide1_2 = 10138, 	//  击败Boss前前置任务未完成
        Guide2_1 = 10139, 	//  弱优先认为弱小的敌军优先攻击图标展示为较小的头盔怪
        Guide3_1 = 10140, 	//  红热优先认为火力值高的敌军优先攻击图标展示为攻击
        Guide4_1 = 10141, 	//  打金全屏打金系统进行自动打金
        Guide4_2 = 10142, 	//  当打金能量值满的时候可以领取大额金币
        Guide5_1 = 10143, 	//  恭喜免费领取%s碎片已合成手机碎片红包碎片转弱小或弱优先敌人为优先攻击对象
        FuncLock = 10144, 	//  功能暂未开放
        BuySuccess = 10145, 	//  购买成功
        FightRedLack = 10146, 	//  扫荡红包不足
        VideoNotYet = 10147, 	//  视频加载中请稍后重试
        TiXianTip = 10148, 	//  提现红包可领取数量不足，回地图抽取
        /// <summary>
        /// Jumps to 11000, so this enum uses no ids from 10149 to 10999.
        /// </summary>
        TurnTableClaimTip = 11000,
        OpenWhetherReward = 11001,  	//开启抽奖
        MyRedPacketSignToDaySmall = 11002,  	//今日已签
        MyRedPacketDailySignIn = 11003,  	//每日签到
    }
}
