/*
 * Mediator for the extra-gold dialog. It hooks the view's click signal to OnClick but leaves the
 * button-action map empty, because the view sets its own button delegates.
 */
using System;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class MoreGoldUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public MoreGoldUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new System.Collections.Generic.Dictionary<EventTriggerListener, Action>();
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // The map is set before base.OnRegister and cleared only after base.OnRemove.
            ViewEventTriggerActions = null;
        }
    }
}
