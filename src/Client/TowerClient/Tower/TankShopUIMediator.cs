/*
 * Mediator for the tank shop popup. It routes the view's clicks through the base OnClick and maps
 * the close button to TankShopUIView.CloseEvent, then unsubscribes and clears the map on removal.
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

namespace com.bribevex.Context.Game.Tower
{
    public class TankShopUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public TankShopUIView View { get; set; }

        public override void OnRegister()
        {
            this.View.OnClickSignal.AddListener(new Action<EventTriggerListener>(this.OnClick));

            // Only the close button is mapped here; the buy buttons in the list are wired by each
            // ShopElementView's own delegates.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>() {
                {View.CloseBtn  ,()=> View.CloseEvent() }
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            this.View.OnClickSignal.RemoveListener(new Action<EventTriggerListener>(this.OnClick));
            ViewEventTriggerActions = null;
        }
    }
}
