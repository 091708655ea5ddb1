/*
 * Connects the turntable view to the tower mediator base: the view's click signal is routed to
 * OnClick on register and detached on removal.
 */
#region

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace com.bribevex.Context.Game.Tower
{
    public class TurnTableUIMediator : TowerBaseUIMediator
    {
        [Inject] public TurnTableUIView View { get; set; }

        public override void OnRegister()
        {
            //基础点击
            View.OnClickSignal.AddListener(OnClick);
            // No extra trigger actions are mapped; the empty dictionary is set before
            // base.OnRegister and cleared after base.OnRemove, so the base steps run with it in
            // place.
            ViewEventTriggerActions = new System.Collections.Generic.Dictionary<SDK.UI.EventTriggerListener, System.Action>
            {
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
