/*
 * Links the settings view's three buttons to its close, music and sound-effect handlers, and hooks
 * the view's click signal to the shared OnClick.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class SettingUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public SettingUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Pairs each button listener with the view method it should trigger. The map must
            // exist before base.OnRegister runs and is dropped after base.OnRemove.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {View.CloseBtn,()=>View.CloseEvent()},
                {View.MusicBtn,()=>View.MusicEvent()},
                {View.EffectBtn,()=>View.EffectEvent()}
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
