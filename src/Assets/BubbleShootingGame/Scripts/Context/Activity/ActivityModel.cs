/*
 * Holds the activity state: locally saved activity progress, data sent by the server and game
 * progress, with the first and last saved as JSON in PlayerPrefs under two keys. The constructor
 * loads both saved records and fills in any missing nested objects, so later code can use them
 * without null checks. SaveData is the one write path. It clears the daily counters when the last
 * save was not today, recomputes the player's day number since creation, stamps the save time and
 * writes both records. Tick and OnLoadData both go through it. ShowTip picks the next open
 * activity in turn and signals the tower UI to show it.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Tower;
using UnityEngine;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 活动数据：本地活动进度（存档，每天重置计数）、服务器下发的活动数据、游戏进度
    /// </summary>
    public class ActivityModel : Singleton<ActivityModel>, IModelSingleton
    {
        /// <summary>
        /// PlayerPrefs keys for the two saved records; renaming them leaves earlier saves unread.
        /// </summary>
        private const string LocalActivityDataKey = "LocalActivityData";
        private const string GameDetailDataKey = "GameDetailData";

        #region 配置
        /// <summary>
        /// Read through on every access with no caching, so each constant below follows whatever
        /// GameConstantsConfig the ConfigManager holds at that moment.
        /// </summary>
        private static GameConstantsConfig Config
        {
            get { return ManagerMediator.ConfigManager.GameConstantsConfig; }
        }

        public static int QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM => Config.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
        public static string CASH_OUT_MONEY_GEAR_NUM => Config.CASH_OUT_MONEY_GEAR_NUM;
        public static int SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM => Config.SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM;
        public static int SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX => Config.SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX;
        public static int PHONE_EVERYDAY_FREE_CHANCE_NUM => Config.PHONE_EVERYDAY_FREE_CHANCE_NUM;
        public static int SERVER_GIFT_ACTIVITY_TIME => Config.SERVER_GIFT_ACTIVITY_TIME;
        public static int SERVER_GIFT_OPEN_LEVEL => Config.SERVER_GIFT_OPEN_LEVEL;
        public static int NEWER_AWARD_KAI_JIANG_TIME => Config.NEWER_AWARD_KAI_JIANG_TIME;
        public static int DAILY_COIN_TIME_LIMIT => Config.DAILY_COIN_TIME_LIMIT;
        public static int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM => Config.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM;
        public static int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME => Config.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
        public static int ACT_RED_PACKET_CASH_MONEY_MAX => Config.ACT_RED_PACKET_CASH_MONEY_MAX;
        public static int TURNTABLE_REWARD_DRAWTIMES => Config.TURNTABLE_REWARD_DRAWTIMES;
        public static int TURNTABLE_REWARD_GOLD => Config.TURNTABLE_REWARD_GOLD;
        public static int TURNTABLE_TIME_LIMIT => Config.TURNTABLE_TIME_LIMIT;

        /// <summary>
        /// 定时金币每天可领次数（game_constants里没有这一项）
        /// </summary>
        public const int EVERYDAY_GET_GOLD_COINS_NUM = 5;

        /// <summary>
        /// 等级红包的最高等级：red_packet_level表的最后一级
        /// </summary>
        public static int MAX_LEVEL_REDPACKET
        {
            get
            {
                // Returns the last entry of the level list, or 0 when it is empty; for example, a
                // list of 5, 10, 20 gives 20.
                List<int> levels = TableTemplateRedPacketLevel.RedPacketLevelList;
                return levels.Count == 0 ? 0 : levels[levels.Count - 1];
            }
        }
        #endregion

        #region 界面资源
        public static readonly Color OutlineOrange = new Color(0.62f, 0.29f, 0.02f);
        public static readonly Color OutlineBlue = new Color(0.05f, 0.27f, 0.58f);

        public const string DayButtonElementViewResourcesPath = "Prefabs/UIs/Activity/ServerGift/DayButtonElementView";
        public const string DailyTargetElementViewResourcesPath = "Prefabs/UIs/Activity/ServerGift/TaskElementView";
        public const string NewComerAwardElementViewResourcesPath = "Prefabs/UIs/Activity/NewerAward/AwardElementView";
        public const string NewComerAwardRecordElementViewResourcesPath = "Prefabs/UIs/Activity/NewerAward/RecordElementView";
        public const string TurnTableRewardViewResourcesPath = "Prefabs/UIs/Tower/TurnTable/RewardElement";
        public const string TurnTableTimesElementPath = "Prefabs/UIs/Tower/TurnTable/TimesElement";
        #endregion

        public LocalActivityData localActivityData;
        /// <summary>
        /// Built with its lists and phone chip data already in place, because ResetDaily writes
        /// phoneChipServerData.phoneDrawCount directly.
        /// </summary>
        public ServerActivityData serverActivityData = new ServerActivityData { awardRecords = new List<AwardRecord>(), phoneChipServerData = new PhoneChipServerData() };
        public GameDetailData gameDetailData;
        public OpenRedPacketType OpenRedPacketType = OpenRedPacketType.Other;

        /// <summary>
        /// Seconds gathered since the last day check in Tick.
        /// </summary>
        private float _dayCheckTime;

        public ActivityModel()
        {
            // Loads in the constructor, so the fields are filled as soon as the singleton instance
            // exists.
            LoadData();
        }

        #region model
        public void Init()
        {
        }

        public void Clear()
        {
        }

        /// <summary>
        /// 新玩家记下创建时间，跨天则重置每日计数
        /// </summary>
        public void OnLoadData()
        {
            // A CreateTime of zero or below marks a new save. It is stamped once with server time,
            // and playerEnteredDay counts from it.
            if (gameDetailData.CreateTime <= 0)
            {
                gameDetailData.CreateTime = ManagerMediator.SystemTimeManager.ServerTime;
            }
            // Going through SaveData also clears the daily counts if the last save was on an
            // earlier day.
            SaveData();
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        /// <summary>
        /// 每秒查一次是否跨天
        /// </summary>
        public void Tick(float deltaTimeInSecond)
        {
            // Checks for a day change about once a second rather than every call. At 30 calls a
            // second of about 0.033 s each, roughly 30 calls pass between checks.
            _dayCheckTime += deltaTimeInSecond;
            if (_dayCheckTime < 1f)
            {
                return;
            }
            // Reset to zero rather than reduced by one, so any fraction beyond a second is
            // dropped.
            _dayCheckTime = 0f;
            // Saves only when the day has changed; SaveData then clears the daily counts.
            if (!ManagerMediator.SystemTimeManager.IsToday(gameDetailData.lastSaveTime))
            {
                SaveData();
            }
        }
        #endregion

        #region 存档
        private void LoadData()
        {
            PlayerPrefsSystem prefs = Singleton<PlayerPrefsSystem>.Instance;
            // A null parse result becomes a fresh object. Each nested object is then backfilled,
            // since the rest of the class dereferences them without checks.
            LocalActivityData data = JsonUtility.FromJson<LocalActivityData>(prefs.GetString(LocalActivityDataKey)) ?? new LocalActivityData();
            data.dailyGoldData = data.dailyGoldData ?? new DailyGoldData();
            data.moreGoldData = data.moreGoldData ?? new MoreGoldData();
            data.videoRedPacketData = data.videoRedPacketData ?? new VideoRedPacketData();
            data.levelRedPacketData = data.levelRedPacketData ?? new LevelRedPacketData();
            data.timingGoldData = data.timingGoldData ?? new TimingGoldData();
            data.serverGiftState = data.serverGiftState ?? new ServerGiftState();
            data.serverGiftState.receivedTaskIDs = data.serverGiftState.receivedTaskIDs ?? new List<int>();
            data.redPacketSignData = data.redPacketSignData ?? new PhoneChipSignData();
            data.phoneChipLocalData = data.phoneChipLocalData ?? new PhoneChipLocalData();
            data.turntableData = data.turntableData ?? new TurntableData();
            localActivityData = data;
            // Game progress gets the same fallback to a fresh object when nothing parses.
            gameDetailData = JsonUtility.FromJson<GameDetailData>(prefs.GetString(GameDetailDataKey)) ?? new GameDetailData();
        }

        /// <summary>
        /// 存档；上次存档不是今天则先重置每日计数
        /// </summary>
        public void SaveData()
        {
            SystemTimeManager timeManager = ManagerMediator.SystemTimeManager;
            // Must run before lastSaveTime is overwritten below, or the day change would go unseen
            // and the counts would never clear.
            if (!timeManager.IsToday(gameDetailData.lastSaveTime))
            {
                ResetDaily();
            }
            // Day number starting at 1. If GetDaysBetween1And2 gives 0 for the same day, a player
            // created today is on day 1, and one created two days ago is on day 3.
            localActivityData.serverGiftState.playerEnteredDay = timeManager.GetDaysBetween1And2(gameDetailData.CreateTime, timeManager.ServerTime) + 1;
            // Stamped after the day check, so the next check compares against this save.
            gameDetailData.lastSaveTime = timeManager.ServerTime;
            PlayerPrefsSystem prefs = Singleton<PlayerPrefsSystem>.Instance;
            prefs.SetString(LocalActivityDataKey, JsonUtility.ToJson(localActivityData));
            prefs.SetString(GameDetailDataKey, JsonUtility.ToJson(gameDetailData));
        }

        /// <summary>
        /// 每日计数清零（在原对象上改，界面持有这些对象）
        /// </summary>
        private void ResetDaily()
        {
            LocalActivityData data = localActivityData;
            // Only the per-day counters are cleared; totals and other fields keep their values.
            data.dailyGoldData.dailyCount = 0;
            data.moreGoldData.dailyCount = 0;
            data.videoRedPacketData.dailyCount = 0;
            data.timingGoldData.dailyCount = 0;
            data.turntableData.dailyCount = 0;
            data.redPacketSignData.signLuckCount = 0;
            PhoneChipLocalData chip = data.phoneChipLocalData;
            chip.showVideoCount = 0;
            chip.openRedPacketCount = 0;
            chip.lastGetChouJiangTime = -1;
            // The server-side draw count is also zeroed locally, so the phone chip view sees a
            // fresh day before the server sends new data.
            serverActivityData.phoneChipServerData.phoneDrawCount = 0;
            // Free draw chances are refilled to the configured daily amount, not cleared to zero.
            chip.haveChouJiangTimes = PHONE_EVERYDAY_FREE_CHANCE_NUM;
            // Both icons are signalled so their red dots and states follow the reset counts.
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshPhoneChipIconSignal.Dispatch();
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.ServerGiftIconSignal.Dispatch();
        }
        #endregion

        #region 活动提示
        /// <summary>
        /// 主界面轮流提示开放中的活动
        /// </summary>
        public void ShowTip()
        {
            List<ActivityTipInfo> tips = new List<ActivityTipInfo>();
            ServerGiftState serverGiftState = localActivityData.serverGiftState;
            // The server gift appears only from the open level onward and within its day window.
            // With an open level of 5 and a window of 7, a level 6 player is shown it on day 7 and
            // not on day 8.
            if (gameDetailData.GameLevel >= SERVER_GIFT_OPEN_LEVEL && serverGiftState.playerEnteredDay <= SERVER_GIFT_ACTIVITY_TIME)
            {
                tips.Add(serverGiftState.tipInfo);
            }
            if (null != serverActivityData.gcNewerAward)
            {
                tips.Add(serverActivityData.gcNewerAward.tipInfo);
            }
            // The phone chip tip is added only when AppInfoConfig.IsNextVersion is false.
            if (!ConfigManager.AppInfoConfig.IsNextVersion())
            {
                tips.Add(localActivityData.phoneChipLocalData.tipInfo);
            }
            if (tips.Count == 0)
            {
                return;
            }
            // Rotation: takes the first tip in list order whose type number is above the last one
            // shown, otherwise wraps to the first. For tips of types 1 and 3, a last value of 1
            // gives 3, and a last value of 3 gives 1.
            ActivityTipInfo tip = tips.Find(info => (int)info.type > gameDetailData.lastTipActivityID) ?? tips[0];
            // The choice is saved, so the rotation carries on across restarts.
            gameDetailData.lastTipActivityID = (int)tip.type;
            SaveData();
            Singleton<TowerSignalManager>.Instance.ViewSignalManager.ShowActivityTipSignal.Dispatch(tip);
        }

        /// <summary>
        /// 剩余时间：x天x小时
        /// </summary>
        public static string GetTimeDayHourFormat(long seconds)
        {
            // Negative remaining times are clamped to zero and show as 0天0小时.
            seconds = System.Math.Max(0, seconds);
            // Whole days, then the hours left within the day, with minutes dropped. For example,
            // 90000 s gives 90000 / 86400 = 1 day and a remainder of 3600 s, which is 1 hour.
            return string.Format("{0}天{1}小时", seconds / SystemTimeManager.SecondsPerDay, seconds % SystemTimeManager.SecondsPerDay / SystemTimeManager.SecondsPerHour);
        }
        #endregion
    }
}
