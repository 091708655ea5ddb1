/*
 * Central tower-defense model. LoadData parses TowerPlayerInfo from the role record's playerInfo
 * JSON or builds a save from config, fits it to the current board and level count, restores the
 * guide group and works out the current pass level; SaveData writes it back. Battle state such as
 * views, pause and skill timers lives in plain fields that Clear resets. The rest computes prices,
 * the shop red dot and screen offsets, drives the big-level change effect, and wraps ad calls
 * around the red packet flows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    /// <summary>
    /// 塔防数据中心：存档TowerPlayerInfo（RoleSetting.playerInfo的json）与本局战斗状态
    /// </summary>
    public class TowerModel : Singleton<TowerModel>, IModelSingleton
    {
        /// <summary>大关切换动效时长（秒），一半时刷新地图</summary>
        private const float BigLevelChangeTime = 3f;

        /// <summary>
        /// Null until LoadData runs, and most members dereference it.
        /// </summary>
        public TowerPlayerInfo playerInfo;

        #region 本局状态
        public TowerElementView[,] twrViews;
        /// <summary>
        /// Together with lastTwrFloorCount, decides what the big-level change effect shows.
        /// </summary>
        public int crtTwrFloorCount;
        public int lastTwrFloorCount;
        public bool isGameEnd;
        public bool isGamePause;
        public TableTemplatePassLevel TablePassLevel;
        public TableTemplateBgArray TableBgArray;
        public FloorType[,] FloorTypes;
        public List<TowerPos> MonsterPosPath;
        /// <summary>点红包掉落时是否弹出红包界面（选择稍后领取后关闭，过大关重开）</summary>
        public bool isGetRedPacketViewOpen = true;
        public int playPassCount;
        public float skillCdTime;
        public float skillHoldTime;
        public float speedRate = 1;
        #endregion

        /// <summary>
        /// Built on the first read of TankDataList and kept afterwards.
        /// </summary>
        private List<TableTemplateTower> _tankDataList;

        private GameConstantsConfig Config
        {
            get { return ManagerMediator.DataManager.ConfigManager.GameConstantsConfig; }
        }

        /// <summary>
        /// 本大关攒下的战斗红包数，变化时通知主界面（增加时红包飞向按钮）
        /// </summary>
        public int CrtPassRedPacketCount
        {
            get { return playerInfo.crtPassRedPacketCount; }
            set
            {
                // Every set saves and dispatches (value, increased): 2 to 3 sends (3, true), 3 to
                // 0 sends (0, false), and setting the same value still saves and sends false.
                int old = playerInfo.crtPassRedPacketCount;
                playerInfo.crtPassRedPacketCount = value;
                SaveData();
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.RefreshCrtPassRedPacketCount.Dispatch(value, value > old);
            }
        }

        /// <summary>炮塔表，下标为等级-1</summary>
        public List<TableTemplateTower> TankDataList
        {
            get
            {
                // Sorted by TemplateId; indexing by level - 1 relies on that order matching the
                // tower levels.
                return _tankDataList ?? (_tankDataList = ManagerMediator.DataManager.GetTable<TableTemplateTower>().Values
                    .Cast<TableTemplateTower>().OrderBy(t => t.TemplateId).ToList());
            }
        }

        /// <summary>
        /// Sets Fit's array sizes and the upper bound of every level clamp.
        /// </summary>
        public int TowerMaxLevel { get { return TankDataList.Count; } }

        /// <summary>当前最高炮塔的基础收益，各种金币奖励的基数</summary>
        public double CrtTopBaseReward
        {
            // Looks the row up by the clamped historic best level, not by the current board.
            get { return ManagerMediator.DataManager.GetTableData<TableTemplateTower>(GetTopLevelTank()).topBaseReward; }
        }

        public UIDefine.Name TopUIName
        {
            get
            {
                UIView top = Singleton<UIModel>.Instance.GetTopActiveUI();
                // Returns the invalid enum value when no UI is active.
                return null == top ? TypeUtils.GetEnumInvalid<UIDefine.Name>() : top.UIName;
            }
        }

        public bool IsTowerMainTop { get { return TopUIName == UIDefine.Name.TowerMain; } }

        public void Init()
        {
            LoadData();
        }

        public void LoadData()
        {
            string json = ManagerMediator.GameRecord.Role.playerInfo;
            // An empty string and a failed parse both lead to a new save built from config.
            playerInfo = string.IsNullOrEmpty(json) ? null : JsonUtil.ImportFromJsonContent(json, typeof(TowerPlayerInfo)) as TowerPlayerInfo;
            if (null == playerInfo)
            {
                playerInfo = TowerPlayerInfo.Create(Config.TOWER_H_COUNHT, Config.TOWER_V_COUNHT, TowerMaxLevel, Config.USER_COIN, Config.FREE_TANK_NUM);
            }
            // Runs for loaded saves too, so an older save gains any board cells and per-level
            // slots added since it was written.
            playerInfo.Fit(Config.TOWER_H_COUNHT, Config.TOWER_V_COUNHT, TowerMaxLevel);
            Singleton<GuideManager>.Instance.curGroupIndex = playerInfo.guideGroupIndex;
            // The group comes from the save, but the step always restarts at 1.
            Singleton<GuideManager>.Instance.curGroupStep = 1;
            InitPassLevel();
        }

        /// <summary>
        /// 主界面打开前（如活动上报关卡）先按存档定好当前关卡，超出表的关卡循环且大关累加（同DefenseElementView.ResetLevelConfigs）
        /// </summary>
        private void InitPassLevel()
        {
            int maxRow = ManagerMediator.DataManager.GetTableRowCount<TableTemplatePassLevel>();
            if (maxRow <= 0)
            {
                // With an empty table, TablePassLevel keeps its previous value.
                return;
            }
            // A passId below 1 is read as 1. Past the end of the table the row wraps and bigPassId
            // keeps counting: with 30 rows, passId 35 uses row 5, and bigPassId is row 5's value
            // plus (34 / 30 = 1) times the last row's value, for example 1 + 10 = 11. diff and
            // rewardCoeff take the last row's values.
            int passId = Math.Max(1, playerInfo.passId);
            TableTemplatePassLevel row = ManagerMediator.DataManager.GetTableData<TableTemplatePassLevel>((passId - 1) % maxRow + 1);
            TableTemplatePassLevel last = ManagerMediator.DataManager.GetTableData<TableTemplatePassLevel>(maxRow);
            TablePassLevel = passId <= maxRow ? row : new TableTemplatePassLevel
            {
                bigPassId = row.bigPassId + (passId - 1) / maxRow * last.bigPassId,
                smallPassId = row.smallPassId,
                name = row.name,
                mstsDic = row.mstsDic,
                diff = last.diff,
                rewardCoeff = last.rewardCoeff,
                isBoss = row.isBoss,
                bgArrayId = row.bgArrayId,
            };
        }

        public void SaveData()
        {
            ManagerMediator.GameRecord.Role.playerInfo = JsonUtil.ToJson(playerInfo);
            ManagerMediator.GameRecord.SaveRole();
        }

        public void Clear()
        {
            // Only battle state is reset; playerInfo, the tables, FloorTypes and the floor counts
            // are kept.
            twrViews = null;
            isGameEnd = isGamePause = false;
            skillCdTime = skillHoldTime = 0;
            speedRate = 1;
        }

        public void OnLoadData()
        {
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

        public void Tick(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// 历史最高炮塔等级
        /// </summary>
        public int GetTopLevelTank()
        {
            // A save whose topData level is 0 reads as 1.
            return Mathf.Clamp(playerInfo.topData.level, 1, TowerMaxLevel);
        }

        public bool IsHaveEmptyPos()
        {
            // False until FloorTypes has been set.
            return null != FloorTypes && playerInfo.GetEmptyTwrPos(FloorTypes) != TowerPos.Invalid;
        }

        /// <summary>
        /// 第count+1次购买的价格：基础价 * (1 + 涨价比例)^已购次数
        /// </summary>
        public double CalTankPriceByCount(double basePrice, int count, float priceIncRatio)
        {
            // Base 100, ratio 0.1 and count 2 give 100 * 1.1^2 = 121.
            return basePrice * Math.Pow(1 + priceIncRatio, count);
        }

        /// <summary>
        /// 商店解锁后，能买的最高等级炮塔买得起时显示红点
        /// </summary>
        public bool IsShowShopRedDot()
        {
            // Stays off until the guide reaches group 5.
            if (Singleton<GuideManager>.Instance.curGroupIndex < 5)
            {
                return false;
            }
            int top = GetTopLevelTank();
            // Up to four levels below the best, but at least min(2, best): best 1 gives 1, best 3
            // gives 2, best 10 gives 6.
            int level = Math.Max(Math.Min(2, top), top - 4);
            TableTemplateTower tank = TankDataList[level - 1];
            return playerInfo.Coin >= CalTankPriceByCount(tank.basePrice, playerInfo.shopBuyNum[level - 1], tank.priceIncRatio);
        }

        /// <summary>
        /// 图片按原图比例缩放，isWidth时宽为size，否则高为size
        /// </summary>
        public void SetImageNativeRatioSize(Image image, float size, bool isWidth)
        {
            // Native size comes first so that rect holds the sprite's own proportions.
            image.SetNativeSize();
            Rect rect = image.rectTransform.rect;
            if (rect.width <= 0 || rect.height <= 0)
            {
                // For a zero-sized image, falls back to a size-by-size square.
                image.rectTransform.sizeDelta = new Vector2(size, size);
                return;
            }
            // A 200x100 sprite with size 50 becomes 50x25 when isWidth is true and 100x50 when it
            // is false.
            image.rectTransform.sizeDelta = isWidth ? new Vector2(size, size * rect.height / rect.width) : new Vector2(size * rect.width / rect.height, size);
        }

        /// <summary>
        /// 记录合成出的各等级炮塔次数
        /// </summary>
        public void SetMergeNums(int level)
        {
            // Levels outside 1 to the array length are ignored, and each valid call saves.
            if (level >= 1 && level <= playerInfo.mergeNums.Length)
            {
                playerInfo.mergeNums[level - 1]++;
                SaveData();
            }
        }

        /// <summary>
        /// 打过Boss后的大关切换动效：显示新大关和炮塔位数，中途执行midAction（换地图），结束执行endAction（开新关）
        /// </summary>
        public void PlayBigLevelChangeEffect(Action midAction, Action endAction)
        {
            // Going from lastTwrFloorCount 6 to crtTwrFloorCount 8, the effect shows 2 added
            // cells; with no increase it shows the full count, 8. These values are captured now,
            // before the delayed actions run.
            bool isAdd = crtTwrFloorCount > lastTwrFloorCount;
            int bigLevel = TablePassLevel.bigPassId;
            int twrCount = isAdd ? crtTwrFloorCount - lastTwrFloorCount : crtTwrFloorCount;
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.BigLevelChange, BigLevelChangeTime).Play((go) =>
            {
                AutoInjectUI.TouchAutoInjectUI<BigLevelChangeElementView>(go).Init(bigLevel, twrCount, isAdd);
            });
            // midAction fires at 1.5 s and endAction at 3 s, through the task queue.
            ManagerMediator.TaskQueueManager.DelayAction(() => midAction?.Invoke(), BigLevelChangeTime / 2);
            ManagerMediator.TaskQueueManager.DelayAction(() => endAction?.Invoke(), BigLevelChangeTime);
        }

        /// <summary>
        /// 引导遮罩的修正量：比16:9更长的屏幕才需要
        /// </summary>
        public float GetGuideOffset(int offset)
        {
            // Height over width: a 1080x2340 portrait screen gives 2.17 and returns offset, while
            // 1080x1920 gives 1.778, below 1.788, and returns 0.
            return (float)Screen.height / Screen.width > 16f / 9f + 0.01f ? offset : 0;
        }

        #region 广告
        public void ShowNative(int posY)
        {
            IdiomSDKManager.showNative(posY);
        }

        public void CleanNative()
        {
            IdiomSDKManager.cleanNative();
        }

        /// <summary>
        /// 插屏广告，播完上报并执行success，没有广告时执行fail
        /// </summary>
        public void ShowInterstitialAd(Action success, Action fail, string reportEvent, string reportName)
        {
            // fail runs only when no ad is ready; once the ad is shown, only the completion path
            // calls back.
            if (!IdiomSDKManager.readyInterstitialAd())
            {
                fail?.Invoke();
                return;
            }
            IdiomSDKManager.showInterstitialAd(() =>
            {
                AllSDKManager.RewardReport(reportEvent, reportName);
                success?.Invoke();
            });
        }

        /// <summary>
        /// 视频红包：有红包时打开待开启红包界面（开启需看视频），否则返回false
        /// </summary>
        public bool ShowVideoRedPacket()
        {
            if (!Singleton<RedPacketModel>.Instance.IsHaveRedCash)
            {
                return false;
            }
            Singleton<RedPacketModel>.Instance.GetADHandler(true);
            return true;
        }

        /// <summary>
        /// 过关红包：看视频（没有视频时看插屏）后领取红包，callBack(是否领取, 是否有广告)
        /// </summary>
        public void ShowVideoOrInterstialRedPacket(Action<bool, bool> callBack)
        {
            bool isVideo = IdiomSDKManager.isVideoReady(true);
            // When neither ad is ready, a video reload is requested and the callback gets (false,
            // false).
            if (!isVideo && !IdiomSDKManager.readyInterstitialAd())
            {
                IdiomSDKManager.reloadVideo();
                callBack(false, false);
                return;
            }
            if (!Singleton<RedPacketModel>.Instance.IsHaveRedCash)
            {
                // With no red cash the callback gets (false, true) and no ad is shown.
                callBack(false, true);
                return;
            }
            // Set before the ad starts, on both the video and the interstitial path.
            Singleton<ActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;
            Action success = () =>
            {
                Singleton<RedPacketModel>.Instance.OpenRedPacketShowVideoSuccess();
                callBack(true, true);
            };
            // Video is used when both are ready. Success opens the packet and then reports (true,
            // true); a failure reports (false, true).
            if (isVideo)
            {
                IdiomSDKManager.ShowVideo(success, () => callBack(false, true), "rewardSuccess", "passLevelRedPacket");
            }
            else
            {
                ShowInterstitialAd(success, () => callBack(false, true), "show", "passLevelRedPacket");
            }
        }
        #endregion
    }
}
