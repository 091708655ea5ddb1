/*
 * Handles red-packet SDK callbacks through a listener that works on the shared singleton models
 * rather than injected ones. Init success asks the main UI to refresh its button without playing
 * the animation. Opening a packet records the server time and then grants it either at once or
 * after a rewarded video. Both routes end in the model's open-success handler. The start command
 * has an empty body.
 */
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.RedPacket
{
    using Name = com.bribevex.Context.UI.UIDefine.Name;
    #region 红包开始命令

    public class RedPacketStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }

    #endregion

    #region 红包事件

    //红包事件
    public class RedPacketListenerCustom : RedPacketListener
    {
        public void onInitSuccess()
        {
            Singleton<RedPacketSignalManager>.Instance.ViewSignalManager.RedPacketMainUIRefreshSignal.Dispatch(
                new RedPacketButtonParameter
                {
                    IsCanPlayRedPacketAnimation = false,
                    IsRefreshButton = true
                });
        }

        public void onOpen()
        {
            Singleton<RedPacketModel>.Instance.LastGetRedPacketTime = ManagerMediator.SystemTimeManager.ServerTime;
            // Only the first packet skips the video, and its flag is set and saved before the
            // reward is granted.
            if (!Singleton<RedPacketModel>.Instance.FirstRedPacketIsGet)
            {
                Singleton<RedPacketModel>.Instance.FirstRedPacketIsGet = true;
                Singleton<RedPacketModel>.Instance.SaveData();
                showVideoSuccess();
                return;
            }

            // A failed video only logs a warning, so no reward is granted on that path.
            IdiomSDKManager.ShowVideo(showVideoSuccess, showVideoFail, "rewardSuccess",
                "openRedPacket_" + Singleton<ActivityModel>.Instance.OpenRedPacketType);
        }

        private void showVideoSuccess()
        {
            Singleton<RedPacketModel>.Instance.OpenRedPacketShowVideoSuccess();
        }

        private void showVideoFail()
        {
            LogManager.LogWarning("showVideoFail");
        }
    }

    #endregion
}
