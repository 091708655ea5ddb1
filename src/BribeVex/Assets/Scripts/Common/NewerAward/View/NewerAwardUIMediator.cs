/*
 * Mediates the newcomer award panel. On register it connects NewerAwardSignal to the view's
 * RefreshAwardView, binds the click signal, and maps Quit to closing the panel, AddressBtn to a
 * not-won prompt and RecordBtn to sending a record request message. OnRemove removes both
 * listeners and clears the map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game.Activity;

namespace com.bribevex.Activity
{
    public class NewerAwardUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public NewerAwardUIView View { get; set; }

        public override void OnRegister()
        {
            SignalManager.ViewSignalManager.NewerAwardSignal.AddListener(View.RefreshAwardView);
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () => {ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.AddressBtn, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button);UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NotWinTitle)); } },
                { View.RecordBtn, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); MessageManager.Instance.SendNewerAwardRecordMsg(); } },
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            SignalManager.ViewSignalManager.NewerAwardSignal.RemoveListener(View.RefreshAwardView);
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
