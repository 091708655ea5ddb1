/*
 * Save-data classes for the locally tracked activities, gathered under LocalActivityData, with
 * ServerActivityData holding state received from the server. Constructors set the starting values:
 * daily counts at zero, the server gift starting on day 1, and the phone-chip data taking its free
 * draw count and cash-out tiers from ActivityModel constants. ActivityTipInfo groups a reminder's
 * button text, detail text, icon and activity type. It is attached to several classes as a
 * NonSerialized field, so it is recreated with each instance rather than saved.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    [Serializable]
    public class LocalActivityData
    {
        public DailyGoldData dailyGoldData;
        public MoreGoldData moreGoldData;
        public VideoRedPacketData videoRedPacketData;
        public LevelRedPacketData levelRedPacketData;
        public TimingGoldData timingGoldData;
        public ServerGiftState serverGiftState;
        public PhoneChipSignData redPacketSignData;
        public PhoneChipLocalData phoneChipLocalData;
        public TurntableData turntableData;
    }
    
    public class ServerActivityData
    {
        public GCNewerAward gcNewerAward;
        public List<AwardRecord> awardRecords;
        public PhoneChipServerData phoneChipServerData;
    }
    
    [Serializable]
    public class DailyGoldData
    {
        public int dailyCount;

        public DailyGoldData()
        {
            dailyCount = 0;
        }
    }

    [Serializable]
    public class MoreGoldData
    {
        public int dailyCount;

        public MoreGoldData()
        {
            dailyCount = 0;
        }
    }

    [Serializable]
    public class VideoRedPacketData
    {
        public int dailyCount;
        public long lastClaimTime;
    }

    [Serializable]
    public class LevelRedPacketData
    {
        public int claimedLevel;
    }

    [Serializable]
    public class TimingGoldData
    {
        public int dailyCount;
        public long lastClaimTime;
        public bool canReceive;
        public long coolDownTime;
    }
    
    [Serializable]
    public class PhoneChipSignData
    {
        public int signCount;//红包签到次数

        public int signCount1;
        public int signCount2;

        public long lastSignTime;//最后一次签到时间
        
        public long signLuckCount;//红包幸运签到
        public long signLuckTime;//红包幸运签到
    }

    [Serializable]
    public class PhoneChipLocalData
    {
        public int showVideoCount;//每日观看广告次数
        public int openRedPacketCount;
        /// <summary>
        /// The constructor starts this at -1, the value the inline comment gives its meaning.
        /// </summary>
        public long lastGetChouJiangTime;//最后一次获得抽奖时间，-1代表上次每日免费抽奖时间大于12小时
        public int haveChouJiangTimes;//剩余抽奖的次数
        /// <summary>
        /// The field initializer runs before the constructor body, so SetMoneyLevel always fills a
        /// fresh empty list.
        /// </summary>
        public List<int> moneyLevels = new List<int>();//红包体现问题解决，看过广告后，红包的档次

        public bool IsCashOutCanClick;//提现次数可点击

        [NonSerialized]
        public ActivityTipInfo tipInfo = new ActivityTipInfo("试试运气", "抽大奖,拿iPhone",SpriteId.Image_ActivityRemindChouShouJi, ActivityType.PhoneChip);
        
        public PhoneChipLocalData()
        {
            showVideoCount = 0;
            openRedPacketCount = 0;
            lastGetChouJiangTime = -1;
            // The remaining free draws start at the daily free chance count from ActivityModel.
            haveChouJiangTimes = ActivityModel.PHONE_EVERYDAY_FREE_CHANCE_NUM;
            SetMoneyLevel();
        }

        /// <summary>
        /// Splits the comma-separated tier string and converts each piece with ToInt, keeping the
        /// order, so "1,5,10" would give 1, 5 and 10. It appends rather than replaces, and only the
        /// constructor calls it.
        /// </summary>
        private void SetMoneyLevel()
        {
            string[] moneyLevel = ActivityModel.CASH_OUT_MONEY_GEAR_NUM.Split(',');
            for (int i = 0; i < moneyLevel.Length; i++)
            {
                moneyLevels.Add(moneyLevel[i].ToInt());
            }
        }
    }

    [Serializable]
    public class PhoneChipServerData
    {
        public int phoneSignDay;//签到天数
        public long phoneSignMs;//签到时间戳
        public int phoneChip;//碎片数量
        public int redChip;//红包数量
        public int phoneDrawCount;//新用户三次抽奖的机会
    }

    [Serializable]
    public class TurntableData
    {
        public int dailyCount;
        /// <summary>
        /// isTurntableRedpacket and redpacketNum are transient and are left out of the save;
        /// dailyCount, drawTimes and totalCount are stored.
        /// </summary>
        [NonSerialized]
        public bool isTurntableRedpacket;
        [NonSerialized]
        public float redpacketNum;
        public int drawTimes;
        public int totalCount;
    }

    [Serializable]
    public class ServerGiftState
    {
        public int playerEnteredDay;
        public int completedProgress;
        public List<int> receivedTaskIDs;
        
        [NonSerialized]
        public ActivityTipInfo tipInfo = new ActivityTipInfo("前往领取", "新手大礼包,不拿白不拿", SpriteId.Image_ActivityRemindKaifuhaoli, ActivityType.ServerGift);
        
        /// <summary>
        /// A new state starts on day 1 with no progress and an empty, non-null received list.
        /// </summary>
        public ServerGiftState()
        {
            playerEnteredDay = 1;
            completedProgress = 0;
            receivedTaskIDs = new List<int>();
        }
    }

    /// <summary>
    /// A plain holder; in this file, every instance is created by a NonSerialized field
    /// initializer.
    /// </summary>
    public class ActivityTipInfo
    {
        public string btnText;
        public string detailText;
        public SpriteId iconId;
        public ActivityType type;

        public ActivityTipInfo(string btnText, string detailText, SpriteId iconId, ActivityType type)
        {
            this.btnText = btnText;
            this.detailText = detailText;
            this.iconId = iconId;
            this.type = type;
        }
    }
}
