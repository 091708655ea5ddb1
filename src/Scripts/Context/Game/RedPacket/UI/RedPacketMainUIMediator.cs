/*
 * Connects the red-packet view to signals and to button presses. OnRegister subscribes view
 * methods to the open-result and submit-result signals. It then builds a map from each button
 * listener to the action that button runs, before calling base.OnRegister. OnRemove undoes those
 * subscriptions and drops the map. Most actions play a button or close sound before calling into
 * the view.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace com.bribevex.Context.Game.RedPacket
{
    public class RedPacketMainUIMediator : RedPacketBaseUIMediator
    {
        [Inject]
        public RedPacketMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // The view methods are subscribed directly, so each dispatch reaches the view with its
            // payload as sent: an amount for ShowHaveOpen, the draw reply for ReceiveSubResult.
            SignalManager.ViewSignalManager.RedPacketOpenHaveOpenPanelSignal.AddListener(View.ShowHaveOpen);
            SignalManager.ViewSignalManager.RedPacketReceiveSubResultSignal.AddListener(View.ReceiveSubResult);

            // CloseWaitOpen, WaitOpenBtn and OpenRed play no sound here. CloseRedEnvelope plays
            // the close sound itself, WaitOpenEvent reaches that sound through CloseRedEnvelope,
            // and OpenRedEvent plays none.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.CloseWaitOpen , View.CloseRedEnvelope },
                { View.WaitOpenBtn , View.WaitOpenEvent },
                { View.OpenRed , View.OpenRedEvent },

                { View.OpenedGetCash , ()=>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            View.OpenCashView();
                        }},

                { View.OpenedCloseBtn , ()=>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                            View.CloseRedEnvelope();
                        }},

                { View.OpenedGetCashRecord , ()=>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            View.OpenCashRecord();
                        } },

                { View.SubFillInfo , () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            View.OnSubInfoHandle();
                            } },



                { View.FillInfoClose , () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                            View.CloseInfo();
                        } },
                { View.SubInfoClose , () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                            View.CloseInfo();
                        } },
                { View.RecordInfoClose , () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                            View.CloseInfo();
                        } },
                { View.TipClose , ()=>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            View.CloseCashTips();
                        } },

            };
            // Called only after the map is filled, so the map is already set when the base
            // registration runs.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Each listener is removed with the same delegate that was added. The map is set to
            // null so it no longer holds the view's listeners and handlers.
            base.OnRemove();

            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.RedPacketOpenHaveOpenPanelSignal.RemoveListener(View.ShowHaveOpen);
            SignalManager.ViewSignalManager.RedPacketReceiveSubResultSignal.RemoveListener(View.ReceiveSubResult);
            ViewEventTriggerActions = null;
        }
    }
}
