/*
 * Wires the pass-level result view to its signals and buttons. On register, it subscribes the
 * view's click handler and the red-packet amount refresh, then maps each button listener to a view
 * action before running the base registration. On remove, it runs the base removal, unsubscribes
 * both handlers and drops the map.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game.Activity;
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    [Mediator(typeof(PassLevelUIView))]
    public class PassLevelUIMediator : TowerBaseUIMediator
    {
        [Inject]
        public PassLevelUIView View
        {
            get;
            set;
        }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.PassLevelRedpacketSignal.AddListener(View.RefleshCrtRedPacketAmount);
            // Only Continue plays the click sound here. Get, Think and GiveUp play their own
            // sounds inside the view methods, and GetEvent plays it only while the coins have not
            // yet been doubled.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.btnContinue, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ContinueEvent();
                    }
                },
                { View.btnGet, View.GetEvent },
                { View.btnThink, View.ThinkEvent },
                { View.btnGiveUp, View.GiveUpEvent }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.PassLevelRedpacketSignal.RemoveListener(View.RefleshCrtRedPacketAmount);

            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
