/*
 * Binds the GM panel view to its mediator: registering subscribes OnClick to the view's click
 * signal and maps btnAdd to AddEvent, and removal undoes both after the base teardown.
 */
using System;
using System.Collections.Generic;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class GMUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public GMUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.btnAdd,View.AddEvent},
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
