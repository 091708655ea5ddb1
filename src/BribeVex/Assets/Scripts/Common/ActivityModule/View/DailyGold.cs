/*
 * Shows the daily gold icon and hands out one random reward per click, up to a daily limit.
 * Initialize must run before any click, because it binds baseData to the persisted daily gold
 * record in ActivityModel. A click checks the limit, picks a row from the TableTemplateDailyGold
 * table by weight, and then shows a prompt, the claim UI with a gold amount, or the red packet
 * panel. After that it bumps and saves the daily count and refreshes the red dot.
 */
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.UI;

namespace com.bribevex.Activity
{
    public class DailyGold : ActivityIconBase
    {
        [SerializeField]
        private GameObject redDot;

        private ActivityModel localModel;
        private DailyGoldData baseData;
        private TableTemplateDailyGold targetItem;

        /// <summary>
        /// Read once, when the component instance is created, so the coin constants come from
        /// whatever the config manager holds at that moment.
        /// </summary>
        GameConstantsConfig config = ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        protected override void Initialize()
        {
            localModel = Singleton<ActivityModel>.Instance;
            baseData = localModel.localActivityData.dailyGoldData;
            
            base.Initialize();
        }

        public override void OpenViewClick()
        {
            base.OpenViewClick();

            // Once the daily count reaches the limit, the click shows a prompt and returns before
            // any draw, so the count is never pushed past the limit here.
            if (baseData.dailyCount >= ActivityModel.DAILY_COIN_TIME_LIMIT)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.ReachMaxReceiveCount));
                return;
            }
            GetResultItem();

            switch (targetItem.itemType)
            {
                case ItemType.EMPTY:
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                        (TextDictType.TheGoldCoinEmpty));
                    break;
                case ItemType.GOLD:
                    // The int overload of Random.Range excludes its maximum, so val runs from
                    // DROP_COIN_MIN to DROP_COIN_MAX - 1. For example, with CrtTopBaseReward 100,
                    // val 3 and GET_COIN 2, res is 600.
                    int val = UnityEngine.Random.Range(config.DROP_COIN_MIN, config.DROP_COIN_MAX);
                    double res = Singleton<TowerModel>.Instance.CrtTopBaseReward * val * config.GET_COIN;

                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam()
                    {
                        UIName = UIDefine.Name.ClaimItem,
                        ShowParams = new object[] { targetItem.itemType, res, Context.Game.Tower.ClaimState.DoubleRate}
                    });
                    break;
                case ItemType.REDPACKET:
                    Singleton<ActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;
                    Singleton<RedPacketModel>.Instance.OpenRedPacketUIView(OpenRedPacketPanelType.WaitOpenPanel, 0);
                    break;
            }

            // The count goes up for every outcome, including an EMPTY draw, and is saved before
            // the icon refreshes.
            baseData.dailyCount++;
            Singleton<ActivityModel>.Instance.SaveData();

            RefreshUI();
        }

        private void GetResultItem()
        {
            // Rate is 0..999 and is compared with running weight sums. For example, rows weighted
            // 500, 300 and 200 with Rate 650 give sums 500 (not above 650) and then 800, so the
            // second row is chosen. The table's Values order decides which row owns which range.
            int Rate = UnityEngine.Random.Range(0, 1000);
            int Sum = 0;
            foreach (TableTemplateDailyGold dailyGold in ManagerMediator.DataManager.GetTable<TableTemplateDailyGold>().Values)
            {
                Sum += dailyGold.weight;
                if(Sum > Rate)
                {
                    targetItem = dailyGold;
                    break;
                }
            }
        }

        protected override void RefreshUI()
        {
            base.RefreshUI();

            // The red dot stays visible while claims remain today.
            if(baseData.dailyCount >= ActivityModel.DAILY_COIN_TIME_LIMIT)
            {
                GameObjectHelper.SetActiveSilent(redDot, false);
            }
            else
            {
                GameObjectHelper.SetActiveSilent(redDot, true);
            }
        }

    }
}
