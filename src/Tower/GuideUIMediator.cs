/*
 * Connects the guide view to its mediator so View.ClickEvent runs either from the Click trigger or
 * whenever GuideClickEventSignal is dispatched elsewhere; removal unsubscribes both.
 */
using System;
using System.Collections.Generic;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class GuideUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public GuideUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.GuideClickEventSignal.AddListener(View.ClickEvent);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Click,()=>
                {
                    View.ClickEvent();
                } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // The same method group is passed as when adding, and such delegates compare equal, so
            // this removes the listener added in OnRegister.
            SignalManager.ViewSignalManager.GuideClickEventSignal.RemoveListener(View.ClickEvent);
            ViewEventTriggerActions = null;
        }
    }
}
