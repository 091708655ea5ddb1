/*
 * Renders one daily task row and handles its button. Refresh reads the current stat for the task
 * type, sets the icon, description, reward tip and progress, then picks one of three button
 * states. A reached target already in receivedTaskIDs is claimed, a reached one not yet listed can
 * be claimed, and anything below target waits for completion. Claiming adds the reward to the
 * shared progress, records the ID, saves, and asks the parent view to rebuild the list.
 */
using System.Security.Cryptography;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    public class TaskElementView : AutoInjectUI
    {
        [AutoUIInject("IconImage")] public Image TaskIcon;

        [AutoUIInject("DiscriptText")] public LinkImageText DiscriptText;

        [AutoUIInject("ProgressText")] public LinkImageText ProgressText;

        [AutoUIInject("TipText")] public LinkImageText TipText;

        [AutoUIInject("ClaimButton")] public EventTriggerListener ClaimBtn;
        [AutoUIInject("ClaimButton/ClaimText")] public LinkImageText ClaimText;

        private int currentValue;
        private int targetValue;

        private ServerGiftUIView serverGiftUIView;
        /// <summary>
        /// Both references are taken from the ActivityModel singleton when the element is
        /// constructed, and later reads go through them.
        /// </summary>
        private ServerGiftState taskState = Singleton<ActivityModel>.Instance.localActivityData.serverGiftState;
        private GameDetailData detailData = Singleton<ActivityModel>.Instance.gameDetailData;

        private TableTemplateDailyTask baseData;

        private Image image;
        private string btnDisplayText;
        /// <summary>
        /// Also caches the button's Image, which the three state methods swap sprites on.
        /// INVITE_FRIEND always reports a current value of 0, so it stays waiting whenever its
        /// target is above 0.
        /// </summary>
        public void Refresh(ServerGiftUIView serverGiftUIView, TableTemplateDailyTask baseData)
        {
            this.serverGiftUIView = serverGiftUIView;
            this.baseData = baseData;

            targetValue = baseData.ItemValue;
            image = ClaimBtn.GetComponent<Image>();
            switch (baseData.ItemType)
            {
                case DailyTaskType.MAP_LEVEL:
                    currentValue = detailData.GameLevel;
                    RSpriteLoader.SetSprite(TaskIcon, SpriteId.Activity_LevelUp);
                    btnDisplayText = ManagerMediator.TextDict.GetString(TextDictType.Building);
                    break;

                case DailyTaskType.TANK_LEVEL:
                    currentValue = detailData.TankLevel;
                    RSpriteLoader.SetSprite(TaskIcon, SpriteId.Activity_tank_level);
                    btnDisplayText = ManagerMediator.TextDict.GetString(TextDictType.Invitating);
                    break;

                case DailyTaskType.VIDEO_VIEW:
                    currentValue = detailData.TotalAdsWatched;
                    RSpriteLoader.SetSprite(TaskIcon, SpriteId.Activity_Image_DianShi);
                    btnDisplayText = ManagerMediator.TextDict.GetString(TextDictType.Unfinished);
                    break;

                case DailyTaskType.COIN_TIME:
                    currentValue = detailData.CoinTime;
                    RSpriteLoader.SetSprite(TaskIcon, SpriteId.Activity_tank_coin);
                    btnDisplayText = ManagerMediator.TextDict.GetString(TextDictType.Bet);
                    break;

                case DailyTaskType.INVITE_FRIEND:
                    currentValue = 0;
                    RSpriteLoader.SetSprite(TaskIcon, SpriteId.Activity_Image_YaoQing);
                    btnDisplayText = ManagerMediator.TextDict.GetString(TextDictType.Bet);
                    break;
            }

            // ItemName is the format string: {0} and {2} receive the target and {1} the current
            // value.
            DiscriptText.text =
                string.Format(baseData.ItemName, targetValue, currentValue, targetValue);

            TipText.text = string.Format(ManagerMediator.TextDict.GetString(TextDictType.WithdrawCashAdd), baseData.ItemRewardValue);

            // The current value is clamped to the target before display, so 7 of a 5 target shows
            // as 5 of 5.
            ProgressText.text =
                string.Format(("(".FormatColor("#000000") + "{0}" + ")".FormatColor("#000000")),
                ManagerMediator.TextDict.GetString(TextDictType.Percent,Mathf.Clamp(currentValue,0,targetValue),targetValue));

            // The claimed lookup runs only once the target is reached, and a match returns early
            // so the claim state is not set.
            if (currentValue >= targetValue)
            {
                foreach (var item in taskState.receivedTaskIDs)
                {
                    if (baseData.TemplateId == item)
                    {
                        SetClaimedState();
                        return;
                    }
                }

                SetWaitToClaimState();
            }
            else
            {
                SetWaitToCompleteState();
            }
        }

        /// <summary>
        /// Clicking rechecks the value captured at Refresh. Below target, only MAP_LEVEL does
        /// anything beyond the click sound: it closes the server gift window.
        /// </summary>
        private void SetWaitToCompleteState()
        {
            RSpriteLoader.SetSprite(image, SpriteId.Button_AnJian_Huang1);
            ClaimText.text = btnDisplayText;
            ClaimText.GetComponent<Outline>().effectColor = ActivityModel.OutlineOrange;
            ClaimBtn.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                if(currentValue < targetValue)
                {
                    switch (baseData.ItemType)
                    {
                        case DailyTaskType.MAP_LEVEL:
                            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.ServerGift);
                            break;

                        case DailyTaskType.TANK_LEVEL:
                            break;

                        case DailyTaskType.VIDEO_VIEW:
                            break;

                        case DailyTaskType.COIN_TIME:
                            break;
                    }
                }
            };
        }

        /// <summary>
        /// Shows the receive text and routes clicks to ClaimReward.
        /// </summary>
        private void SetWaitToClaimState()
        {
            RSpriteLoader.SetSprite(image, SpriteId.Button_AnJian_Lan1);
            ClaimText.GetComponent<Outline>().effectColor = ActivityModel.OutlineBlue;

            ClaimText.text = ManagerMediator.TextDict.GetString(TextDictType.ToReceiveButton);

            ClaimBtn.OnClickDelegate = (go, data) => 
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                ClaimReward();
            };
        }

        /// <summary>
        /// Clicking only repeats the received text as a prompt; no state changes.
        /// </summary>
        private void SetClaimedState()
        {
            RSpriteLoader.SetSprite(image, SpriteId.Button_AnJian_Hui1);
            ClaimText.GetComponent<Outline>().effectColor = Common.StringUtils.ColorGray;
            
            ClaimText.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneReceivedTitle);

            ClaimBtn.OnClickDelegate = (go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneReceivedTitle));
            };
        }

        /// <summary>
        /// With completedProgress 30 and a reward of 10, progress becomes 40 and is saved.
        /// RefreshTasksView then rebuilds the rows, so this row shows as claimed, and the bar
        /// tweens from 30 to 40.
        /// </summary>
        public void ClaimReward()
        {
            taskState.completedProgress += baseData.ItemRewardValue;
            taskState.receivedTaskIDs.Add(baseData.TemplateId);

            Singleton<ActivityModel>.Instance.SaveData();

            serverGiftUIView.RefreshTasksView();
        }
    }
}
