/*
 * Shows one tank level as a row in the tank shop and buys that tank with coins. Refresh stores the
 * owning shop view, the table row and the 1-based level, and snapshots the top tank level, the
 * current price and the coin balance from the TowerModel singleton. It then fills the labels and
 * sets the button state from that snapshot. A buy checks the same unlock and coin rules,
 * dispatches tower signals to create the tank and deduct coins, bumps the purchase count, saves,
 * and asks the shop view to redraw. The level-1 row also registers a guide step whose callback
 * makes the same purchase.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;


namespace com.bribevex.Context.Game.Tower
{
    public class ShopElementView : AutoInjectUI
    {
        [AutoUIInject("Kuang/Tank")]
        public Image Tank;
        [AutoUIInject("Kuang/DiZuo")]
        public Image DiZuo;

        [AutoUIInject("Kuang/LevelText")]
        public LinkImageText LevelText;
        [AutoUIInject("Name/NameText")]
        public LinkImageText NameText;
        [AutoUIInject("Hurt")]
        public LinkImageText Hurt;
        [AutoUIInject("BuyBtn")]
        public EventTriggerListener BuyBtn;
        [AutoUIInject("BuyBtn/Grey")]
        public GameObject Grey;

        [AutoUIInject("BuyBtn/Tip")]
        public GameObject Tip;

        [AutoUIInject("BuyBtn/CanGet")]
        public GameObject CanGet;

        [AutoUIInject("BuyBtn/CanGet/Count")]
        public LinkImageText Count;
        
        [AutoUIInject("BuyBtn/Tip")]
        public LinkImageText TipText;

        /// <summary>
        /// Set by Refresh. shopView is called back after a purchase to redraw the list, and level
        /// is 1-based, so level - 1 indexes shopBuyNum.
        /// </summary>
        TankShopUIView shopView;
        TableTemplateTower tankData;
        int level;

        /// <summary>
        /// Snapshot taken in Refresh and read by SetBtnState, BuyEvent and GuideCallBack. Nothing
        /// here is reread from the model at click time; only gold is lowered locally after a buy.
        /// </summary>
        int topLevel;
        double price;
        double gold;

        public void Refresh(TankShopUIView _shopView, TableTemplateTower _tankData, int _level)
        {
            shopView = _shopView;
            tankData = _tankData;
            level = _level;

            topLevel = Singleton<TowerModel>.Instance.GetTopLevelTank();
            // The price depends on how many of this level were already bought from the shop, plus
            // the row's base price and increase ratio, so each purchase changes the next price
            // once the row is refreshed.
            price = Singleton<TowerModel>.Instance.CalTankPriceByCount(tankData.basePrice, Singleton<TowerModel>.Instance.playerInfo.shopBuyNum[_level - 1], tankData.priceIncRatio);
            gold = Singleton<TowerModel>.Instance.playerInfo.Coin;

            // The handler is assigned, not added, so calling Refresh again on a reused row
            // replaces it instead of stacking purchases.
            BuyBtn.OnClickDelegate = (go, data) =>
            {
                BuyEvent();
            };

            RSpriteLoader.SetSprite(Tank, tankData.towerSprite, false);
            RSpriteLoader.SetSprite(DiZuo, tankData.bgSprite, false);
            LevelText.text = _level.ToString();
            NameText.text = tankData.name;
            Hurt.text = ManagerMediator.TextDict.GetString(TextDictType.TankHurt, StringUtils.ToLargeNum(tankData.damage));

            Count.text =StringUtils.ToLargeNum(price);

            SetBtnState();
            InitBtnEffect();
            // Only the level-1 row registers the guide step, so the guide points at the first
            // tank's buy button.
            if (level == 1)
            {
                AddGuide();
            }
        }

        public void SetBtnState()
        {
            // Levels 1 and 2 skip the unlock check and grey out only when the price exceeds the
            // coin snapshot. Grey makes the button look disabled, Tip shows the unlock text and
            // CanGet shows the price.
            if (level <= 2)
            {
                    if (price > gold)
                    {
                        Grey.SetActiveSilent(true);
                        Tip.SetActiveSilent(false);
                        CanGet.SetActiveSilent(true);
                    }
                    else
                    {

                        Grey.SetActiveSilent(false);
                        Tip.SetActiveSilent(false);
                        CanGet.SetActiveSilent(true);
                    }
            }
            else
            {
                // Higher levels unlock once the top tank level reaches level + 4, capped at 66.
                // For example, level 3 with topLevel 6 gives Min(7, 66) = 7 > 6, so the row is
                // locked and the tip names 7. Level 64 gives Min(68, 66) = 66.
                if (Mathf.Min((level + 4), 66) > topLevel)
                {
                    TipText.text = ManagerMediator.TextDict.GetString(TextDictType.UnLockTank, Mathf.Min((level + 4), 66));
                    Tip.SetActiveSilent(true);
                    Grey.SetActiveSilent(true);
                    CanGet.SetActiveSilent(false);
                }
                else
                {
                    if (price > gold)
                    {
                        Grey.SetActiveSilent(true);
                        Tip.SetActiveSilent(false);
                        CanGet.SetActiveSilent(true);
                    }
                    else
                    {

                        Grey.SetActiveSilent(false);
                        Tip.SetActiveSilent(false);
                        CanGet.SetActiveSilent(true);
                    }
                }
            }
        }


        /// <summary>
        /// Checks run in this order: unlock (levels above 2 only), coins, then a free position. The
        /// first check that fails shows its prompt and changes nothing. The buy sound plays even
        /// when the purchase is refused.
        /// </summary>
        public void BuyEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.BuyTank);

            if (level <= 2)
            {
                if (gold < price)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.GoldNotEnough));
                    return;
                }
            }
            else
            {
                if (Mathf.Min((level + 4), 66) > topLevel)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ConNotEnough));
                    return;
                }

                if (gold < price)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.GoldNotEnough));
                    return;
                }
            }


            // Coins are spent only when the model reports an empty position, so a full board
            // refuses the buy without charging.
            if (Singleton<TowerModel>.Instance.IsHaveEmptyPos())
            {      
                // TowerMainUIMediator routes these to View.Defense.CreateTankByLevel and
                // View.Defense.ChangeCoin. The tank is created first, then coins change by the
                // negative price.
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.BuyTankSignal.Dispatch(level, CreatTowerType.Shop);
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.ChangeCoinSignal.Dispatch(-price);

                // The local snapshot is lowered as well, so another click on this row before a
                // redraw is checked against the reduced balance.
                gold -= price;
                // The count is bumped before SaveData and RefreshView, so both the saved data and
                // the recomputed price include this purchase.
                Singleton<TowerModel>.Instance.playerInfo.shopBuyNum[level - 1]++;
                Singleton<Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
                Singleton<TowerModel>.Instance.SaveData();
                shopView.RefreshView();
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.RefreshTankPriceSignal.Dispatch();
      
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.BuySuccess));
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoPosForTank));
            }
        }

        /// <summary>
        /// Guide step action registered by AddGuide. It makes the same checks and purchase as
        /// BuyEvent, and it closes the tank shop only when it gets past the unlock and coin checks,
        /// whether or not a position was free.
        /// </summary>
        private void GuideCallBack()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.BuyTank);

            if (level <= 2)
            {
                if (gold < price)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.GoldNotEnough));
                    return;
                }
            }
            else
            {
                if (Mathf.Min((level + 4), 66) > topLevel)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ConNotEnough));
                    return;
                }

                if (gold < price)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.GoldNotEnough));
                    return;
                }
            }


            if (Singleton<TowerModel>.Instance.IsHaveEmptyPos())
            {
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.BuyTankSignal.Dispatch(level, CreatTowerType.Shop);
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.ChangeCoinSignal.Dispatch(-price);

                gold -= price;
                Singleton<TowerModel>.Instance.playerInfo.shopBuyNum[level - 1]++;
                Singleton<Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.RefreshRedDotSignal.Dispatch(typeof(ServerGift));
                Singleton<TowerModel>.Instance.SaveData();
                shopView.RefreshView();
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.RefreshTankPriceSignal.Dispatch();
               
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.BuySuccess));
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoPosForTank));
            }
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.TankShop);
        }

        /// <summary>
        /// Pressing or dragging scales the button to 0.9, and releasing restores 1. The delegates
        /// are assigned, so repeated calls from Refresh do not pile up.
        /// </summary>
        public void InitBtnEffect()
        {
            BuyBtn.OnDownDelegate = (go, data) =>
            {
                BuyBtn.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            };
            BuyBtn.OnDragDelegate = (go, data) =>
            {
                BuyBtn.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            };


            BuyBtn.OnUpDelegate = (go, data) =>
            {
                BuyBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            };
        }

        /// <summary>
        /// Adds a guide step anchored on this row's buy button, with the Guide4_2 text and
        /// GuideCallBack as its action, then calls ForthGuideTrigger.
        /// </summary>
        public void AddGuide()
        {
            Singleton<GuideManager>.Instance.AddGuideData(4, new GuideStep(4, 2, 1, true, BuyBtn.transform, true, new Vector3(0, 0, 0), new Vector3(0.1f, -0.1f, 0), ManagerMediator.TextDict.GetString(TextDictType.Guide4_2), GuideCallBack));
            Singleton<GuideManager>.Instance.ForthGuideTrigger();
        }

     
    }
}
