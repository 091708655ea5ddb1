/*
 * Wires the server-gift panel's buttons to actions on registration and clears them on removal. The
 * back button closes the panel, fires ServerGiftIconSignal and plays the close sound, while the
 * withdraw button plays the button sound and shows the insufficient prompt.
 */
using strange.extensions.mediation.impl;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using System;
using System.Collections.Generic;
using UDebug = UnityEngine.Debug;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;

namespace com.bribevex.Activity 
{
    public class ServerGiftUIMediator : com.bribevex.Context.Game.Activity.ActivityBaseUIMediator
    {
        [Inject]
        public ServerGiftUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Each key is a view button and each value is the action run when that button is
            // triggered.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {View.BackBtn, () =>
                {
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    // After closing, the activity icon is signalled so it can update its state.
                    Singleton<ActivitySignalManager>.Instance.ViewSignalManager.ServerGiftIconSignal.Dispatch();
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                }},
                {View.WithdrawBtn, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    int currentProgress = (int)View.CurrentProgress;

                    UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.Insufficient));
                    
                }}

            };
            base.OnRegister();
        }
        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Dropping the map releases the lambdas, which capture View.
            ViewEventTriggerActions = null;
        }
    }
}
