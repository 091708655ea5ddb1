/*
 * Connects UnlockUIView to the tower UI base mediator. It subscribes the view's click signal and
 * maps the close and receive buttons to the view's handlers before the base registration runs, and
 * it undoes both on removal.
 */
using System.Collections.Generic;
using DG.Tweening;
using com.bribevex.Activity;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class UnlockUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public UnlockUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Both entries only forward to the view, which plays the sound and closes itself.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>
            {
                {View.CloseBtn, () => { View.CloseEvent();}},
                {View.RecBtn, () => { View.ReceiveEvent();}}
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
