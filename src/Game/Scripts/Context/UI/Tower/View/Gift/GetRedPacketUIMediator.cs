/*
 * Links the red-packet dialog's two buttons to their handlers and hooks its click signal to
 * OnClick.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class GetRedPacketUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public GetRedPacketUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // btnWaitGet goes to WaitGetEvent and btnGet to GetEvent. The map must be set before
            // base.OnRegister and is cleared after base.OnRemove.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {View.btnWaitGet, View.WaitGetEvent},
                {View.btnGet, View.GetEvent}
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
