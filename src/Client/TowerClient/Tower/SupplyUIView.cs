/*
 * Supply popup that grants a reward after a video. On show it requests the native slot for
 * TowerSupply, and both the reward path and the close button close the popup and then clean that
 * native slot.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.nativecode;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Tower
{
    public class SupplyUIView : TowerBaseUIView
    {
        [AutoUIInject("Bg/CloseBtn")]
        public EventTriggerListener CloseBtn;

        [AutoUIInject("Bg/Content/ViedoBtn")]
        public EventTriggerListener ViedoBtn;

        protected override void InitAfterShow()
        {

            base.InitAfterShow();
            Model.ShowNative((int)NativeId.TowerSupply);
        }

        /// <summary>
        /// In debug builds the reward is granted at once, without a video. Otherwise a ready video
        /// is shown, and only its completion callback reports the reward, dispatches
        /// GetWaitTowerShowSignal with 10 and closes the popup. If no video is ready, a warning is
        /// logged, a reload is requested and the popup stays open.
        /// </summary>
        public void VideoEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
         
            if (NativeCodeGlobalInterface.IsDebug())
            {
                Singleton<TowerSignalManager>.Instance.ViewSignalManager.GetWaitTowerShowSignal.Dispatch(10);
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                Model.CleanNative();
                return;
            }

            if (IdiomSDKManager.isVideoReady(true))
            {
                IdiomSDKManager.ShowVideo(() =>
                {
                    AllSDKManager.RewardReport("rewardSuccess", "supplytank");
                    Singleton<TowerSignalManager>.Instance.ViewSignalManager.GetWaitTowerShowSignal.Dispatch(10);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                    Model.CleanNative();
                }, () => { }, "", "");
            }
            else
            {
                LogManager.LogWarning("isVideoNotReady");

                IdiomSDKManager.reloadVideo();
            }
        }

        public  void CloseEvent()
        {
   
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Model.CleanNative();
        }
    }
}
