/*
 * Mediator for the cash draw screen. On register it subscribes the view's one-draw card methods
 * and refresh methods to view signals. It also builds two tables: one maps single buttons to
 * actions that play a sound and call into the view or its ShuoMing and OneDraw children, and the
 * other maps the array of draw cards to an index handler. Both tables are assigned before
 * base.OnRegister runs, and OnRemove unsubscribes the signal handlers OnRegister added.
 */
using System.Collections.Generic;
using DataPacker;
using DG.Tweening;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.SDK;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using System;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game;

namespace com.bribevex.Context.Game.Activity
{
    public class MoneyMainUIMediator : ActivityBaseUIMediator
    {
        [Inject] public MoneyMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            SignalManager.ViewSignalManager.OneDrawPlayPaiSignal.AddListener(View.OneDraw.PlayWenHao);
            SignalManager.ViewSignalManager.OneDrawSetPaiSignal.AddListener(View.OneDraw.SetPai);
            SignalManager.ViewSignalManager.OneDrawOpenPaiSignal.AddListener(View.OneDraw.OpenPai);

            // MoneyRefreshSignal re-runs the whole tier layout, while RedPacketRefreshSignal only
            // rewrites the balance text with the amount it carries.
            SignalManager.ViewSignalManager.MoneyRefreshSignal.AddListener(View.Refresh);
            SignalManager.ViewSignalManager.RedPacketRefreshSignal.AddListener(View.RefreshMoney);
            
            // Every entry plays a click or close sound before acting; the ShuoMing entry depends
            // on ShuoMing.Refresh having already cached the tier state.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>
            {
                {View.Quit, () => {ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName);}},
                {View.ShuoMing.ShuoMingButton, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.ShuoMing.ShuoMingEvent();}},
                {View.OneDraw.ChouQuBtn, () => {ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.OneDraw.PlayChouQu();}},
                {View.OneDraw.Close, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); View.OneDraw.CloseOneDraw();}},
                {View.OneDraw.Video, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.OneDraw.ShowVideo();}},
                {View.TiXianBtn, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.CashDrawEvent();}},
                {View.TiXianJiLu, () => {ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // Without a last cash record, the record panel is not opened and a prompt is
                    // shown instead.
                    if (Singleton<RedPacketModel>.Instance.LastCashRecord == null)
                    {
                        UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoWithdrawRecord));
                        return;
                    }
                    
                    Singleton<RedPacketModel>.Instance.OpenRedPacketUIView(OpenRedPacketPanelType.RecordInfoPanel);
                }}
            };

            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], Action<int>>
            {
                {View.OneDraw.ClickElements, (index) =>
                {
                    // While the activity data disallows cash-out clicks, card taps are dropped
                    // without any sound or prompt.
                    if (!View.baseData.IsCashOutCanClick)
                    {
                        return;
                    }
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.OneDraw.ClickEvent(index);
                }},
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);

            // Lists the same method groups as OnRegister, so the view's methods stop receiving
            // these signals after removal.
            SignalManager.ViewSignalManager.OneDrawPlayPaiSignal.RemoveListener(View.OneDraw.PlayWenHao);
            SignalManager.ViewSignalManager.OneDrawSetPaiSignal.RemoveListener(View.OneDraw.SetPai);
            SignalManager.ViewSignalManager.OneDrawOpenPaiSignal.RemoveListener(View.OneDraw.OpenPai);

            SignalManager.ViewSignalManager.MoneyRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.RedPacketRefreshSignal.RemoveListener(View.RefreshMoney);
            
            ViewEventTriggerActions = null;
        }
    }
}
