/*
 * Drives the chip activity panel: a seven-day video sign-in strip, an eight-slot lottery wheel,
 * phone-chip and red-packet-chip progress bars, and tasks that earn extra draws. InitAfterShow
 * fills the sign-in and wheel slots from their tables, registers the wheel's landing callback and
 * refreshes every section. A draw starts in StartTurntableEvent, which asks the server through
 * ChipHandleMessage; StartLottery then stores the reward count in _count and spins the wheel. The
 * landing callback reads _count to apply the reward. Draw chances live in localData, while chip
 * totals and sign-in state live in serverData; both come from the ActivityModel singleton.
 */
using System;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.Game.Tower;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;
using System.Linq;
using UDebug = UnityEngine.Debug;

namespace com.bribevex.Activity
{
    public class ChipMainUIView : ActivityBaseUIView
    {
        /// <summary>
        /// Full widths handed to RectTransformHelper.SetProgress for the phone-chip bar and the
        /// red-chip bar.
        /// </summary>
        private float _phoneProgressWidth = 318f;
        private float _redProgressWidth = 480f;

        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;

        [AutoUIInject("Panel/PhoneChip/GuiZe")]
        public EventTriggerListener GuiZe;

        [AutoUIInject("Panel/PhoneChip/Address")]
        public EventTriggerListener Address;

        [AutoUIInject("Panel/PhoneChip/DuiHuan")]
        public EventTriggerListener DuiHuan;

        //进度
        [AutoUIInject("Panel/PhoneChip/Progress/Text")]
        public Text ProgressText;

        [AutoUIInject("Panel/PhoneChip/Progress/ProgressBg/Mask")]
        public RectTransform Progress;

        //滚动条内容长度
        [AutoUIInject("Panel/Activity/Viewport/Content")]
        public RectTransform Content;
 
        //每日签到
        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/Matters/Matter?/Select", 0, 7)]
        public GameObject[] DailySignSelects;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/Matters/Matter?/Icon", 0, 7)]
        public Image[] DailySignIcons;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/Matters/Matter?/Name/Value", 0, 7)]
        public Text[] DailySignNames;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/QianDao")]
        public EventTriggerListener DailySignQianDao;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/YiQianDao")]
        public GameObject YiQianDao;

        //更多抽奖机会
        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/ShiPin/Text")]
        public Text ShiPinDesc;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/ShiPin/YiWanCheng")]
        public GameObject ShiPinYiWanCheng;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/ShiPin/Video")]
        public EventTriggerListener ShiPinVideo;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/Red/Text")]
        public Text RedDesc;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/Red/YiWanCheng")]
        public GameObject YiWanCheng;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/Red/WeiWanCheng")]
        public GameObject WeiWanCheng;

        //红包碎片
        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip")]
        public RectTransform RedChip;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/StartTurn")]
        public EventTriggerListener StartTurn;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/Matters")]
        public LotteryControl Pointer;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/Matters/MatterIconView?/Icon", 0, 8)]
        public Image[] Icons;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/Matters/MatterIconView?/Name/Value", 0, 8)]
        public Text[] Names;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/StartTurn/Value")]
        public Text TurnNums;

        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip/Progress/Text")]
        public Text RedChipProgressText;

        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip/Progress/ProgressBg/Mask")]
        public RectTransform RedChipProgress;

        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip/DuiHuan")]
        public EventTriggerListener RedDuiHuan;

        //攻略
        [AutoUIInject("GongLue")]
        public GameObject GongLue;

        [AutoUIInject("GongLue/Panel/Close")]
        public EventTriggerListener GongLueClose;

        /// <summary>
        /// Both data objects are read once from the ActivityModel singleton when the view is
        /// created, and every method reads and writes through these fields.
        /// </summary>
        PhoneChipLocalData localData = Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData;
        PhoneChipServerData serverData = Singleton<ActivityModel>.Instance.serverActivityData.phoneChipServerData;
        private GameConstantsConfig _config;

        /// <summary>
        /// Reward amount of the spin in progress. StartLottery sets it before spinning, and the
        /// landing callback reads it. For coin rewards the callback replaces it with the coin
        /// total, so the claim popup shows that figure.
        /// </summary>
        private int _count;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _config = ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;
           
            // Sizes the scroll content to end 20 units below the red-chip block, the lowest
            // section. For example, a height of 300 at anchored y -900 gives 300 + 900 + 20 =
            // 1220.
            float sizeY = RedChip.sizeDelta.y + Math.Abs(RedChip.anchoredPosition.y) + 20;
            Content.sizeDelta = new Vector2(Content.sizeDelta.x, sizeY);

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplatePhoneSign>(tableRow =>
            {
                // Table TemplateIds are 1-based while the slot arrays are 0-based, so TemplateId 1
                // fills slot 0.
                int rowIndex = tableRow.TemplateId - 1;
                GameObjectHelper.SetActiveSilent(DailySignSelects[rowIndex], false);
                RSpriteLoader.SetSprite(DailySignIcons[rowIndex], tableRow.Icon);
                LanguageManager.SetText(DailySignNames[rowIndex], tableRow.Desc);
            });

            // The landing callback must be registered before any spin can start.
            TurntableEvent(true);

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplatePhoneDrawShow>(tableRow =>
            {
                int rowIndex = tableRow.TemplateId - 1;
                RSpriteLoader.SetSprite(Icons[rowIndex], tableRow.Icon);
                LanguageManager.SetText(Names[rowIndex], tableRow.Name);
            });

            // Runs after the table loop so it can overwrite those names with the received title on
            // days already signed.
            RefreshDaily();

            GameObjectHelper.SetActiveSilent(GongLue, false);

            RefreshMoreChouJiang();
        }

        /// <summary>
        /// Pass a slot index to redraw only that day, or leave the default -1 to redraw all days.
        /// The signed-today check and the phone bar are refreshed in both cases.
        /// </summary>
        public void RefreshDaily(int index = -1)
        {
            int signDay = serverData.phoneSignDay;

            if (index == -1)
            {
                for (int i = 0; i < DailySignIcons.Length; i++)
                    SetDaily(i, signDay);
            }
            else
            {
                SetDaily(index, signDay);
            }

            // The sign button and the signed marker are mutually exclusive, and the choice depends
            // only on whether the last sign time falls on today.
            bool isToday = ManagerMediator.SystemTimeManager.IsToday(serverData.phoneSignMs);
            GameObjectHelper.SetActiveSilent(YiQianDao, isToday);
            GameObjectHelper.SetActiveSilent(DailySignQianDao.gameObject, !isToday);
            RefershPhone();
        }

        public void RefershPhone()
        {
            ProgressText.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneProgressExchangeDes,
                serverData.phoneChip, _config.PHONE_FRAGMENT_EXCHANGE_MAX_NUM);
            //进度条
            RectTransformHelper.SetProgress(Progress, serverData.phoneChip, _config.PHONE_FRAGMENT_EXCHANGE_MAX_NUM,
                _phoneProgressWidth);
        }

        void SetDaily(int index, int signDay)
        {
            // Days below phoneSignDay count as received. With signDay 3, slots 0 to 2 get the
            // received title and slots 3 to 6 keep their table text.
            bool shouldShow = index < signDay;
            // index + 1 turns the slot index back into the 1-based table key.
            TableTemplatePhoneSign row = ManagerMediator.DataManager.GetTableData<TableTemplatePhoneSign>(index + 1);

            GameObjectHelper.SetActiveSilent(DailySignSelects[index], shouldShow);
            ImageHelper.MakeGrey(DailySignIcons[index], shouldShow);

            DailySignNames[index].text = shouldShow
                ? ManagerMediator.TextDict.GetString(TextDictType.PhoneReceivedTitle)
                : row.Desc;
        }

        public void TurntableEvent(bool isShow)
        {
            // Re-registering or closing while the wheel turns is ignored.
            if (Pointer.Spinning)
                return;

            if (isShow)
            {
                // The wheel has eight slots. The callback gets the 0-based slot it stopped on and
                // reads the matching draw-show row to decide the reward type.
                Pointer.Init(8, index =>
                {
                    TableTemplatePhoneDrawShow row =
                        ManagerMediator.DataManager.GetTableData<TableTemplatePhoneDrawShow>(index + 1);
                    
                    // If no table row exists for that slot, no reward is granted and no popup
                    // opens.
                    if (row == null) return;

                    if (row.ItemType == ItemType.RED_PACK_CHIP || row.ItemType == ItemType.PHONE_CHIP)
                    {
                        // Chips are added straight into serverData, and only the phone bar is
                        // redrawn here. The red bar is redrawn below for every outcome.
                        AddItem(row.ItemType, _count);

                        if (row.ItemType == ItemType.PHONE_CHIP)
                        {
                            RefershPhone();
                        }
                    }
                    else
                    {
                        // Any other item type pays coins scaled by the tower's current base
                        // reward. For example, _count 5, PHONE_COIN 2 and CrtTopBaseReward 100
                        // give 1000 coins.
                        double coins = _count * ManagerMediator.ConfigManager.GameConstantsConfig.PHONE_COIN *
                                   Singleton<TowerModel>.Instance.CrtTopBaseReward;
                        // 增加 金币
                 
                        Singleton<com.bribevex.Context.Game.Tower.TowerSignalManager>.Instance.ViewSignalManager
                            .ChangeCoinSignal.Dispatch(coins);
                        // The int cast drops any fractional coins, so the popup shows the
                        // truncated amount.
                        _count = (int) coins;
                    }

                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                    {
                        UIName = UIDefine.Name.ClaimItem,
                        ShowParams = new object[]
                        {
                            row.ItemType, (double) _count,
                            ClaimState.HasClaimed
                        }
                    });
                    RefreshTurnNums();
                    RefreshRedChipProgress();
                });

                // Draws the red-chip bar once on show. After that the callback keeps it current.
                RefreshRedChipProgress();
                return;
            }

            // Calling with false closes this UI, provided no spin is running.
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        /// <summary>
        /// Only the two chip types change a counter. Any other type leaves serverData unchanged.
        /// </summary>
        public void AddItem(ItemType type, int count)
        {
            switch (type)
            {
                case ItemType.RED_PACK_CHIP:
                    serverData.redChip += count;
                    break;
                case ItemType.PHONE_CHIP:
                    serverData.phoneChip += count;
                    break;
            }
        }

        void RefreshRedChipProgress()
        {
            RedChipProgressText.text = ManagerMediator.TextDict.GetString(TextDictType.Percent,
                serverData.redChip, _config.RED_PACKET_FRAGMENT_EXCHANGE_MAX_NUM);
            //进度条
            RectTransformHelper.SetProgress(RedChipProgress, serverData.redChip, _config.RED_PACKET_FRAGMENT_EXCHANGE_MAX_NUM,
                _redProgressWidth);
        }

        /// <summary>
        /// Checks in order: stored draws first, then an unused video chance, then a prompt that no
        /// chances remain. A stored draw goes straight to the server, while the video path sends
        /// the draw request only after the video succeeds.
        /// </summary>
        public void StartTurntableEvent()
        {
            if (Pointer.Spinning)
                return;

            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

            if (localData.haveChouJiangTimes > 0)
            {
                ChipHandleMessage.SendPhoneDrawMsg(Singleton<ActivityModel>.Instance.gameDetailData.GameLevel);
            }
            else if (IsHaveVideoCount())
            {
                IdiomSDKManager.ShowVideo(ShowVideoChouJiangReward, ShowVideoFail, "rewardSuccess",
                    "choujiang");
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(
                    ManagerMediator.TextDict.GetString(TextDictType.PhoneNotLuckNumDes));
            }
        }

        /// <summary>
        /// True while today's video count is below the daily video cap.
        /// </summary>
        public bool IsHaveVideoCount()
        {
            return localData.showVideoCount < ManagerMediator.ConfigManager.GameConstantsConfig
                       .PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX;
        }

        public void ShowVideoChouJiang()
        {
            ShowVideoChouJiangReward();
        }

        /// <summary>
        /// A watched video is turned into a draw right away. It sends the draw request, counts the
        /// ad toward both totals, saves, and then recomputes the remaining chances.
        /// </summary>
        public void ShowVideoChouJiangReward()
        {
            ChipHandleMessage.SendPhoneDrawMsg(Singleton<ActivityModel>.Instance.gameDetailData.GameLevel);

            Singleton<ActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
            localData.showVideoCount++;
            localData.lastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SaveData();
            SetChouJiangNums();
            RefreshShiPin();
        }

        /// <summary>
        /// Remaining draws equal capped videos, plus red packets opened divided by the per-chance
        /// threshold (capped), plus the free chances, minus draws already used. For example, 2
        /// videos with a cap of 3, 7 packets at 3 per chance with a cap of 2, 1 free chance and 3
        /// draws used give 2 + 2 + 1 − 3 = 2. PHONE_EVERYDAY_OPEN_RED_PACKET_NUM must be non-zero
        /// for the integer division. The result can drop below zero.
        /// </summary>
        public void SetChouJiangNums()
        {
            GameConstantsConfig config = ManagerMediator.ConfigManager.GameConstantsConfig;
            localData.haveChouJiangTimes =
                Math.Min(localData.showVideoCount, config.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX) +
                Math.Min(localData.openRedPacketCount / config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM,
                    config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX)
                + config.PHONE_EVERYDAY_FREE_CHANCE_NUM - serverData.phoneDrawCount;

            // Tells the activity icon, PhoneChip, to redraw its badge count.
            Singleton<com.bribevex.Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager
                .RefreshPhoneChipIconSignal.Dispatch();
        }

        public void Test()
        {
            int rand = 3;
            int pos = 6;
            _count = 5;
            Pointer.StartTurn(rand, pos);
        }

        /// <summary>
        /// Called with the server's draw reply. The server's pos is 1-based, so it is shifted to
        /// the wheel's 0-based slot. rewardNum is stored for the landing callback.
        /// </summary>
        public void StartLottery(GCPhoneDraw gcPhoneDraw)
        {
            localData.lastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SaveData();

            int rand = 3;
            int pos = gcPhoneDraw.pos - 1;
            _count = gcPhoneDraw.rewardNum;
            Pointer.StartTurn(rand, pos);
        }

        void ShowVideoFail()
        {
        }

        /// <summary>
        /// Signing in requires watching a video. On success the sign request goes to the server.
        /// </summary>
        public void DailySignQianDaoEvent()
        {
            IdiomSDKManager.ShowVideo(ShowVideoSuccess, ShowVideoFail, "rewardSuccess", "chip_daily");
        }

        private void ShowVideoSuccess()
        {
            DailySignReward();
        }

        private void DailySignReward()
        {
            ChipHandleMessage.SendPhoneSignMsg(Singleton<ActivityModel>.Instance.gameDetailData.GameLevel);
        }
        
        /// <summary>
        /// Shows the remaining draws clamped at zero. When none remain but a video chance does, the
        /// label switches to the video prompt and the button keeps pulsing.
        /// </summary>
        public void RefreshTurnNums()
        {
            TurnNums.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneResidueDegreeTitle,
                Math.Max(0, localData.haveChouJiangTimes));
            if (localData.haveChouJiangTimes > 0)
            {
                StartTurn.GetComponent<Animation>().Play();
            }
            else if (IsHaveVideoCount())
            {
                StartTurn.GetComponent<Animation>().Play();
                TurnNums.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneVideoLuckTitle);
            }
            else
            {
                // Stopping the animation does not restore the button's scale, so it is reset to
                // one here.
                StartTurn.GetComponent<Animation>().Stop();
                StartTurn.transform.localScale = Vector3.one;
            }
        }

        public void RefreshMoreChouJiang()
        {
            RefreshShiPin();
            RefreshOpenRed();
            RefreshTurnNums();
        }

        public void RefreshShiPin()
        {
            ShiPinDesc.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneVideoTaskDes,
                localData.showVideoCount,
                _config.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX);
            // Once the daily video cap is reached, the watch button is hidden and the done marker
            // is shown.
            bool shouldShow = _config.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX <= localData.showVideoCount;
            GameObjectHelper.SetActiveSilent(ShiPinVideo.gameObject, !shouldShow);
            GameObjectHelper.SetActiveSilent(ShiPinYiWanCheng.gameObject, shouldShow);
        }

        public void RefreshOpenRed()
        {
            // Text arguments are the packets needed per chance, the chances earned so far
            // (capped), and the cap. For example, 7 packets at 3 per chance with a cap of 2 shows
            // 2 of 2.
            RedDesc.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneOpenRedPacketNumTaskDes,
                _config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM,
                Math.Min(localData.openRedPacketCount / _config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM,
                    _config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX),
                _config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX);

            bool shouldShow = localData.openRedPacketCount / _config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM >=
                              _config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX;
            GameObjectHelper.SetActiveSilent(YiWanCheng, shouldShow);
            GameObjectHelper.SetActiveSilent(WeiWanCheng, !shouldShow);
        }

        /// <summary>
        /// Unlike ShowVideoChouJiangReward, this path only banks the extra chance and sends no draw
        /// request.
        /// </summary>
        public void MoreChouJiangVideoEvent()
        {
            IdiomSDKManager.ShowVideo(MoreChouJiangShowVideoSuccess, ShowVideoFail, "rewardSuccess", "choujiang");
        }

        public void MoreChouJiangShowVideoSuccess()
        {
            MoreChouJiangReward();
        }

        public void MoreChouJiangReward()
        {
            localData.showVideoCount++;
            localData.lastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SaveData();
            SetChouJiangNums();
            RefreshShiPin();
            RefreshTurnNums();
        }
    }
}
