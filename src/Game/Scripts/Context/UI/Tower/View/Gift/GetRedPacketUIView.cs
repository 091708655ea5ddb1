/*
 * Asks whether to open a red packet now through a video or wait. Opening goes through a 15 000
 * ServerTime-unit guard against repeated clicks. Waiting adds to a pass counter that is capped by
 * a config limit.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using AudioManager = com.bribevex.SDK.Audio.AudioManager;

namespace com.bribevex.Context.Game.Tower
{
    public class GetRedPacketUIView : TowerBaseUIView
    {
        [AutoUIInject("Panel/btnGet")]
        public EventTriggerListener btnGet;
        [AutoUIInject("Panel/btnWaitGet")]
        public EventTriggerListener btnWaitGet;
        
        /// <summary>
        /// Blocks repeat open attempts. It is cleared only when more than 15 * 1000 of ServerTime
        /// has passed since the last recorded red-packet open.
        /// </summary>
        private bool IsClickOpen;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }

        public void GetEvent()
        {
            Model.isGetRedPacketViewOpen = true;
            // The dialog is closed before the guard check, so even a blocked click dismisses it.
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.GetRedPacket);
            if (ManagerMediator.SystemTimeManager.ServerTime - Singleton<RedPacketModel>.Instance.LastClickRedOpenTime > 15*1000)
            {
                IsClickOpen = false;
            }
            if (IsClickOpen)
            {
                return;
            }
            IsClickOpen = true;
            // On failure the guard stays set, so further clicks are ignored until the time window
            // passes.
            if (!Model.ShowVideoRedPacket())
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.WaitRedPacket));  
                return;
            }
            SignalManager.ViewSignalManager.DestoryCrtDropSinal.Dispatch();
        }

        public void WaitGetEvent()
        {
            Model.isGetRedPacketViewOpen = false;
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.GetRedPacket);
            // The counter stops at the limit. With a limit of 3, counts 0 to 2 go up by one and 3
            // stays at 3.
            if (Model.CrtPassRedPacketCount < ManagerMediator.DataManager.ConfigManager.GameConstantsConfig.CRT_DROP_RED_PACKET_MAX_LIMIT)
            {
                Model.CrtPassRedPacketCount++;
            }
        }
    }
}
