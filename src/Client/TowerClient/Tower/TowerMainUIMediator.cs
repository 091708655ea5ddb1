/*
 * Connects the main tower screen to the tower and red packet signal buses. On register it
 * subscribes view and View.Defense methods to the tower view signals, sets up the claimed-gold
 * effect and maps the screen's buttons to their handlers. On remove it unsubscribes the named
 * handlers and clears the button map. Signals from the shop and supply popups arrive here:
 * BuyTankSignal creates a tank, ChangeCoinSignal applies a signed coin amount,
 * RefreshTankPriceSignal refreshes the shop tank display, and GetWaitTowerShowSignal reaches the
 * waiting tower.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using com.bribevex.Common;
using System.Collections.Generic;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Tower;
using com.bribevex.SDK;
using UnityEngine.Events;
using strange.extensions.mediation.impl;
using com.bribevex.Activity;
using com.bribevex.Context.Game.RedPacket;

namespace com.bribevex.Context.Game.Tower
{
    public class TowerMainUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public TowerMainUIView View { get; set; }
        public override void OnRegister()
        {
            this.View.OnClickSignal.AddListener(new Action<EventTriggerListener>(this.OnClick));
            // The red packet refresh comes from a different singleton signal manager than the
            // tower signals below, and OnRemove detaches it from that same manager.
            Singleton<RedPacketSignalManager>.Instance.ViewSignalManager.RedPacketMainUIRefreshSignal.AddListener(View.RefreshRedPacket);

            // Each method-group listener added here has a matching RemoveListener in OnRemove. A
            // new signal must be added to both lists, or the removed view stays subscribed.
            SignalManager.ViewSignalManager.SetBgSpritesSignal.AddListener(View.SetBgSprites);
            SignalManager.ViewSignalManager.NextLevelSignal.AddListener(View.Defense.NextLevel);
            // ShopElementView dispatches the negative price here after a purchase.
            SignalManager.ViewSignalManager.ChangeCoinSignal.AddListener(View.Defense.ChangeCoin);
            SignalManager.ViewSignalManager.GetCoinShowSignal.AddListener(View.Defense.GetIconShow);
            SignalManager.ViewSignalManager.GetWaitTowerShowSignal.AddListener(View.Defense.ReflushWaitTower);
            SignalManager.ViewSignalManager.TowerMainRedPacketMoneySignal.AddListener(View.SetRedPacketMoney);
            // Purchases from ShopElementView and its guide callback arrive here with the tank
            // level and CreatTowerType.Shop.
            SignalManager.ViewSignalManager.BuyTankSignal.AddListener(View.Defense.CreateTankByLevel);
            SignalManager.ViewSignalManager.RefreshPriceStateSignal.AddListener(View.RefreshPriceState);
            SignalManager.ViewSignalManager.RefreshTankPriceSignal.AddListener(View.RefreshShopTank);
            SignalManager.ViewSignalManager.RefreshCrtPassRedPacketCount.AddListener(View.ReflushCrtPassRedPacketCount);
            SignalManager.ViewSignalManager.DestoryCrtDropSinal.AddListener(View.Defense.DestoryCrtDrop);
            SignalManager.ViewSignalManager.RefreshShopRedDotSignal.AddListener(View.RefreshShopRedDot);
            SignalManager.ViewSignalManager.HideResultMaskSignal.AddListener(View.HideResultMask);
            SignalManager.ViewSignalManager.ShowActivityTipSignal.AddListener(View.ShowActivityTip);

            // Opens the TxtClaimGold dynamic effect and, once it plays, initialises it with the
            // amount carried by the signal.
            SignalManager.ViewSignalManager.ShowClaimGoldSignal.AddListener((x) => 
            {
                ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.TxtClaimGold, null, null)
                    .Play((txt) =>
                    {
                        txt.GetComponent<TxtClaimGold>().Init(x);
                    });
            });

            // RedPacket and btnCash both open the cash view. WaitTwr, btnBattleRedPacket and btnGM
            // live on View.Defense. The map is built before base.OnRegister is called.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>() {
                {View.WaitTwr       ,()=> View.Defense.WaitTwrEvent() },
                {View.RedPacket,  () => View.OpenCashEvent() },
                {View.btnCash           ,()=> View.OpenCashEvent() },
                {View.btnShop            ,()=> View.ShopEvent() },
                {View.BuyTank            ,()=> View.BuyTankEvent() },
                {View.Defense.btnBattleRedPacket            ,()=> View.GetCrtPassRedPacketEvent() },
                {View.SettingBtn             ,()=> View.SettingEvent() },
                {View.btnJiaSu              ,()=> View.JiaSuEvent() },
                {View.Defense.btnGM     ,()=> View.Defense.GMEvent() }
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            this.View.OnClickSignal.RemoveListener(new Action<EventTriggerListener>(this.OnClick));

            Singleton<RedPacketSignalManager>.Instance.ViewSignalManager.RedPacketMainUIRefreshSignal.RemoveListener(View.RefreshRedPacket);

            SignalManager.ViewSignalManager.SetBgSpritesSignal.RemoveListener(View.SetBgSprites);
            SignalManager.ViewSignalManager.NextLevelSignal.RemoveListener(View.Defense.NextLevel);
            SignalManager.ViewSignalManager.ChangeCoinSignal.RemoveListener(View.Defense.ChangeCoin);
            SignalManager.ViewSignalManager.GetCoinShowSignal.RemoveListener(View.Defense.GetIconShow);
            SignalManager.ViewSignalManager.GetWaitTowerShowSignal.RemoveListener(View.Defense.ReflushWaitTower);
            SignalManager.ViewSignalManager.TowerMainRedPacketMoneySignal.RemoveListener(View.SetRedPacketMoney);
            SignalManager.ViewSignalManager.BuyTankSignal.RemoveListener(View.Defense.CreateTankByLevel);
            SignalManager.ViewSignalManager.RefreshPriceStateSignal.RemoveListener(View.RefreshPriceState);
            SignalManager.ViewSignalManager.RefreshTankPriceSignal.RemoveListener(View.RefreshShopTank);
            SignalManager.ViewSignalManager.RefreshCrtPassRedPacketCount.RemoveListener(View.ReflushCrtPassRedPacketCount);
            SignalManager.ViewSignalManager.DestoryCrtDropSinal.RemoveListener(View.Defense.DestoryCrtDrop);
            SignalManager.ViewSignalManager.RefreshShopRedDotSignal.RemoveListener(View.RefreshShopRedDot);
            SignalManager.ViewSignalManager.HideResultMaskSignal.RemoveListener(View.HideResultMask);
            SignalManager.ViewSignalManager.ShowActivityTipSignal.RemoveListener(View.ShowActivityTip);

            ViewEventTriggerActions = null;

        }
    }
}
