/*
 * Reply payload types for activity messages. Each derives from ActivityGCBase, which supplies
 * errorCode, and adds the fields of one reply: a playerId in every derived type, plus rewards,
 * counters and timestamps, often reusing ActivityInfo's nested classes. Related replies repeat the
 * same field groups, such as piggy bank tasks, rent money or red packet records. GCNewerAward is
 * the one marked Serializable and carries a NonSerialized reminder tip.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.Http;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Activity
{
    public class ActivityGCBase
    {
        private Message message = null;
        /// <summary>
        /// errorCode is the one field every derived reply type inherits.
        /// </summary>
        public int errorCode;
        
        public void SetMessage(byte[] bytes)
        {
            
        }
    }
    
    public class GCPlayerLogin : ActivityGCBase
    {
        public int playerId;
        public string redPackId;
        public string name;
        public int level;
        public string icon;
        public long gold;
        public long serverTime;

        /// <summary>
        /// The login reply carries the whole piggy bank (money, level, raise-rent entries, rent
        /// timers and tasks) together with serverTime; gold is a long while money is an int.
        /// </summary>
        public ActivityInfo.PiggyBank piggyBank;
        public int money;
    }
    
    public class GCVedioRedPacket : ActivityGCBase
    {
        public int playerId;
        public int amount;
        /// <summary>
        /// GCVedioRedPacket, GCReceiveTimeGold, GCReceiveVideoGold and GCOnlineTime all return
        /// piggyBankTaskData, so each of these replies also carries piggy bank task entries.
        /// </summary>
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }
    
    public class GCReceiveLevelUpRedPack : ActivityGCBase
    {
        public int playerId;
        public int receiveLevel;
        public int amount; 
    }
    
    public class GCReceiveRandomGold : ActivityGCBase
    {
        public int playerId;
        public string type;
        public int amount;
        public int receiveRandomGoldCount;
    }
    
    public class GCReceiveTimeGold : ActivityGCBase
    {
        public int playerId;
        public int gold;
        public int receiveGoldCount;
        public long receiveGoldMs;
        public int videoGold;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }
    
    public class GCReceiveVideoGold : ActivityGCBase
    {
        public int playerId;
        public int videoRewardCount;
        /// <summary>
        /// videoGold is a long here, while the gold fields of GCReceiveTimeGold are ints, so values
        /// moved between the two need a conversion.
        /// </summary>
        public long videoGold;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }
    
    public class GCLuckyZhuanPan : ActivityGCBase
    {
        public int playerId;
        public int templateId;
        public int rewardValue;
        public int energy;
        public long energyRecoverMs;
    }
    
    public class GCDailyBonus : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// Yesterday's and the historical totals are doubles, while the current bonus and its
        /// progress are floats.
        /// </summary>
        public double yesterdayBonus;
        public double historyBonus;
        public float bonus;
        public int bonusPerson;
        public int newPerson;
        public int waitPerson; 
        public float bonusProgress;
        /// <summary>
        /// An array, unlike the List fields used by the other replies.
        /// </summary>
        public ActivityInfo.RankList[] newRankList;
    }
    
    public class GCReceiveTriggerRedPack : ActivityGCBase
    {
        public int playerId;
        public int receiveLevel;
        public int amount;
    }
    
    public class GCReceiveEnergy : ActivityGCBase
    {
        public int playerId;
        public int energy;//现拥有的能量值
        public int totalEnergy; //能量值上限
        public long energyRecoverMs;
    }
    
    public class GCReceiveOnceRedPack : ActivityGCBase
    {
        public int playerId;
        public int receiveLevel;
        public int amount;
    }
    
    public class GCShowRedPackAmount : ActivityGCBase
    {
        public int playerId;
        public int amount;
        public string receiveType;
    }
    
    public class GCRent : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// The rent replies GCRent, GCGetRaiseRent, GCReceiveTask and GCVideoRent all share
        /// rentMoney, money and level. GCRent and GCSetRaiseRent also return TimeData, and
        /// GCSetRaiseRent and GCGetRaiseRent return the raise-rent list.
        /// </summary>
        public int rentMoney;
        public int money;
        public int level;
        public ActivityInfo.TimeData timeData;
    }
    
    public class GCSetRaiseRent : ActivityGCBase
    {
        public int playerId;
        public ActivityInfo.TimeData timeData;
        public List<ActivityInfo.RaiseRentData> raiseRentData;
    }
    
    public class GCGetRaiseRent : ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
        public List<ActivityInfo.RaiseRentData> raiseRentData;
    }
    
    public class GCReceiveTask : ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
        public List<ActivityInfo.TaskData> taskData;
    }

    public class GCVideoRent : ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
    }
    
    public class GCOnlineTime : ActivityGCBase
    {
        public int playerId;
        public long todayOnlineLongestMs;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }
    
    public class GCPhoneInit : ActivityGCBase
    {
        /// <summary>
        /// These names differ from the matching fields of PhoneChipServerData, e.g. signDay against
        /// phoneSignDay and redPackChip against redChip, so a copy between the two cannot rely on
        /// matching names.
        /// </summary>
        public int playerId;
        public int signDay;
        public long signMs;
        public int drawCount;
        public int redPackChip;
        public int phoneChip;
        public long serverTime;
    }
    
    public class GCPhoneSign : ActivityGCBase
    {
        public int playerId;
        public int rewardNum;
        public int signDay;
        public long signMs;
    }
    
    public class GCPhoneDraw : ActivityGCBase
    {
        public int playerId;
        public string rewardType;
        public int rewardNum;
        public int pos;
    }
    
    public class GCServerGiftInit : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// Only type and curNumber of each entry are serialized; dailyTaskType is NonSerialized, so
        /// ConvertEnum has to run on each entry before its enum is read.
        /// </summary>
        public List<ActivityInfo.ServerDailyTaskData> progress;
        public List<int> receivedIds;

        public int rewardNum;
        public long createTime;
    }
    
    public class GCServerGift : ActivityGCBase
    {
        /// <summary>
        /// Has the same fields as GCServerGiftInit, so the same handling of progress applies.
        /// </summary>
        public int playerId;
        public List<ActivityInfo.ServerDailyTaskData> progress;
        public List<int> receivedIds;
        
        public int rewardNum;
        public long createTime;
    }

    [Serializable]
    public class GCNewerAward : ActivityGCBase
    {
        public int playerId;
        public int round;
        public int nextRound;
        public List<ActivityInfo.NewerAwardProgress> drawData;
        /// <summary>
        /// Created by the field initializer with each instance and skipped when the object is
        /// serialized.
        /// </summary>
        [NonSerialized]
        public ActivityTipInfo tipInfo = new ActivityTipInfo("试试运气", "超多豪礼,只要0元", SpriteId.Image_ActivityRemindLingyuangou, ActivityType.NewerAward);
    }

    public class GCNewerAwardProgress : ActivityGCBase
    {
        /// <summary>
        /// Beyond the inherited errorCode, this reply carries only playerId.
        /// </summary>
        public int playerId;
    }
    
    public class GCNewerAwardRecord : ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.NewerAwardRecord> records;
    }
    
    public class GCRandomEventInit : ActivityGCBase
    {
        public int playerId;
        public int renterEventCount;
        public int renterEventId;
        public int renterEventValue;
        /// <summary>
        /// The random-event replies report gold as a long, like GCPlayerLogin.
        /// </summary>
        public long gold;
    }
    
    public class GCRandomEventKouGold : ActivityGCBase
    {
        public int playerId;
        public long gold;
    }
    
    public class GCRandomEventResult : ActivityGCBase
    {
        public int playerId;
        public int renterEventId;
        public int renterEventValue;
        public long gold;
    }
    
    public class GCHundredCashInfo : ActivityGCBase
    {
        public int playerId;
        public int money;
        public int friendNum;
        /// <summary>
        /// GCHundredCashInfo returns a list of records, while GCHundredCashShare returns a single
        /// record together with money and totalMoney.
        /// </summary>
        public List<ActivityInfo.RedPacketRecordVO> records;
    }
    
    public class GCHundredCashShare : ActivityGCBase
    {
        public int playerId;
        public int money;
        public int totalMoney;
        public ActivityInfo.RedPacketRecordVO record;
    }
    
    public class GCRankInit : ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.RankData> rankList;
    }

    public class GCRedPacketSign : ActivityGCBase
    {
        public int playerId;
        public int redPacketSignCount;
        public long redPacketSignMs;
        
        /// <summary>
        /// A second timestamp next to redPacketSignMs, using the same long type.
        /// </summary>
        public long redPacketAppointmentMs;
    }
    
    public class GCRedPacketLuck : ActivityGCBase
    {
        public int playerId;
        /// <summary>红包签到幸运次数</summary>
        public int redPacketSignLuckCount;
        /// <summary>预约签到幸运次数</summary>
        public int redPacketAppointmentLuckCount;
        
        public long gold;
        public int rewardAmount;
        /// <summary>
        /// The reward is split into rewardAmount and the rewardType string, with the player's gold
        /// as a long.
        /// </summary>
        public string rewardType;
    }
    
    public class GCRedPacketRecord : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// Uses the same RedPacketRecordVO entries as the hundred-cash replies.
        /// </summary>
        public List<ActivityInfo.RedPacketRecordVO> records;
    }
    
}
