/*
 * Links the chip main view to the activity signals and to its buttons. OnRegister subscribes the
 * view's click signal and two view-signal handlers, then builds a map from each button listener to
 * its action before calling the base registration. Most actions play a click or close sound, then
 * either call a view method, toggle the guide panel, or show a prompt from the text dictionary.
 * OnRemove detaches the same handlers and drops the map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 碎片主界面中介器
    /// </summary>
    public class ChipMainUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public ChipMainUIView View { get; set; }
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // Server-side daily sign refreshes and turn starts go straight to the view methods, so
            // those signals must be removed in OnRemove.
            SignalManager.ViewSignalManager.RefreshChipDailySignSignal.AddListener(View.RefreshDaily);
            SignalManager.ViewSignalManager.StartChipTurnSignal.AddListener(View.StartLottery);
            // Each button's listener is the dictionary key, so a view field that is null or used
            // twice would make this initializer throw.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                   {View.Quit,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                // Closing passes false to TurntableEvent after the close sound.
                View.TurntableEvent(false);}},
                   {View.DailySignQianDao,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                       View.DailySignQianDaoEvent();
                    }},

                    {View.StartTurn,()=>
                    {
                        // Unlike the other buttons, this one plays no sound here.
                        View.StartTurntableEvent();
                    }},
                    {View.GuiZe,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

                // The guide panel opens through SetActiveSilent and is hidden the same way by
                // GongLueClose.
                GameObjectHelper.SetActiveSilent(View.GongLue,true);
                    }},
                     {View.GongLueClose,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Close);

                GameObjectHelper.SetActiveSilent(View.GongLue,false);
                    }},

                     {View.DuiHuan,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

                // This button and the two below show only a text prompt, each looked up by its own
                // TextDictType key.
                UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneExchangeTips));
                    }},
                     {View.Address,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

                UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneFragmentNotEnoughDes));
                    }},

                     {View.RedDuiHuan,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

                UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneRedPacketExchangeTips));
                    }},

                    {View.ShiPinVideo,()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

                View.MoreChouJiangVideoEvent();
                    }},
                  };

            // The action map is assigned before this call.
            base.OnRegister();
        }
        public override void OnRemove()
        {
            // The base removal runs first, and the listeners and map are released after it.
            base.OnRemove();

            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.RefreshChipDailySignSignal.RemoveListener(View.RefreshDaily);
            SignalManager.ViewSignalManager.StartChipTurnSignal.RemoveListener(View.StartLottery);

            // Cleared so the closures that capture View are released with the mediator.
            ViewEventTriggerActions = null;
        }
    }
}
