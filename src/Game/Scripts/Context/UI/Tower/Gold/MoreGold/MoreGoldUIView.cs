/*
 * Offers gold in exchange for watching a rewarded video, up to a daily limit. On success it raises
 * the daily count, saves it, grants the coins and opens the claim dialog. Both buttons are wired
 * directly in InitAfterShow.
 */
using System;
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;

namespace com.bribevex.Context.Game.Tower
{
    public class MoreGoldUIView : TowerBaseUIView
    {
        [AutoUIInject("ContentPanel/GreenBtn")]
        public EventTriggerListener MoreGoldAdBtn;
        [AutoUIInject("ContentPanel/Close")]
        public EventTriggerListener MoreGoldCloseBtn;

        private GameConstantsConfig config = ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;
        private MoreGoldData baseData = Singleton<ActivityModel>.Instance.localActivityData.moreGoldData;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Every path that closes this view also calls CleanNative to match the ShowNative call
            // in InitAfterShow.
            MoreGoldCloseBtn.OnClickDelegate = delegate(GameObject go, PointerEventData eventData)
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                Model.CleanNative();
            };
            MoreGoldAdBtn.OnClickDelegate = delegate(GameObject go, PointerEventData eventData) { GetMoreGoldByAds(); };
            Model.ShowNative(200);
        }

        private void GetMoreGoldByAds()
        {
            // When the daily count has reached the limit, a prompt is shown and the dialog closes
            // without offering a video.
            if (baseData.dailyCount >= config.MORE_COIN_TIME_LIMIT)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ReachMaxReceiveCount));  
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                Model.CleanNative();
                return;
            }

            // Random.Range with int arguments excludes its upper bound, so the +1 makes
            // DROP_COIN_MAX possible.
            int lootNum = Random.Range(config.DROP_COIN_MIN,config.DROP_COIN_MAX + 1);
            // The amount is fixed before the video plays. For example, base reward 10, loot 3 and
            // GET_COIN 5 give 10 × 3 × 5 × 2 = 300.
            double goldNum = Singleton<TowerModel>.Instance.CrtTopBaseReward * lootNum * config.GET_COIN * 2;
            IdiomSDKManager.ShowVideo(delegate
            {
                // These effects run only in the success callback. The failure callback is empty,
                // so a failed video leaves the count, the coins and the open dialog unchanged.
                baseData.dailyCount++;
                Singleton<ActivityModel>.Instance.SaveData();
                SignalManager.ViewSignalManager.ChangeCoinSignal.Dispatch(goldNum);
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                Model.CleanNative();
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.ClaimItem, ShowParams = new object[] { ItemType.GOLD, goldNum, ClaimState.HasClaimed }
                });
            }, delegate { },"moreGold", "");
        }
    }
}
