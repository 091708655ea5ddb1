/*
 * Wires the skill panel view to its mediator: OnClick follows the view's click signal, and the
 * audio, coin and close triggers map to AudioEvent, CoinEvent and CloseEvent; removal detaches the
 * signal and drops the map.
 */
using System;
using System.Collections.Generic;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class SkillUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public SkillUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.btnAudio,View.AudioEvent},
                { View.btnCoin,View.CoinEvent},
                { View.btnClose,View.CloseEvent},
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
