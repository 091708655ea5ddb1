/*
 * Sends phone-chip activity requests and applies the server's replies to the shared activity data.
 * Each Send method builds a request for the given level and sends it with 5000 as the argument.
 * Each HandleMessage overload updates the server-side chip data reached through ActivityModel,
 * then dispatches view signals. The init reply also sets the server clock before calling
 * GotoLogin. The draw reply recomputes the draws left from local counters and config, and saves
 * before starting the turn animation.
 */
using System;
using System.Linq;

using UnityEngine;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Activity;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Tower;
using strange.extensions.signal.impl;

namespace com.bribevex.Common
{
    public class ChipHandleMessage
    {
        /// <summary>
        /// Both properties look up ActivityModel on every access, so callers reach whatever data
        /// objects the model holds at that moment.
        /// </summary>
        private static PhoneChipLocalData localData { get { return Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData; } }
        private static PhoneChipServerData serverData { get { return Singleton<ActivityModel>.Instance.serverActivityData.phoneChipServerData; } }
        public static void SendPhoneInitMsg(int level)
        {
            new CGPhoneInit(level).SendMessage(5000);
        }
        public static void HandleMessage(GCPhoneInit gcPhoneInit)
        {
            serverData.phoneSignMs = gcPhoneInit.signMs;
            serverData.phoneDrawCount = gcPhoneInit.drawCount;
            serverData.phoneSignDay = gcPhoneInit.signDay;
            serverData.redChip = gcPhoneInit.redPackChip;
            serverData.phoneChip = gcPhoneInit.phoneChip;
            ManagerMediator.SystemTimeManager.ServerTime = gcPhoneInit.serverTime;
            Singleton<LoginModel>.Instance.GotoLogin();
        }

        //签 到 相 关
        public static void SendPhoneSignMsg(int level)
        {
            new CGPhoneSign(level).SendMessage(5000);
        }
        public static void HandleMessage(GCPhoneSign gcPhoneSign)
        {
            // The sign reward is added to the existing chip balance, while the sign time and day
            // are overwritten.
            serverData.phoneChip += gcPhoneSign.rewardNum;
            serverData.phoneSignMs = gcPhoneSign.signMs;
            serverData.phoneSignDay = gcPhoneSign.signDay;
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.ClaimItem,
                ShowParams = new object[] { ItemType.PHONE_CHIP, (double)gcPhoneSign.rewardNum , ClaimState.HasClaimed}
            });

            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshPhoneChipIconSignal.Dispatch();
            // signDay is passed minus one, so a reply with signDay 3 refreshes the daily sign view
            // with 2.
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshChipDailySignSignal.Dispatch(gcPhoneSign.signDay - 1);
        }

        //抽 奖 相 关
        public static void SendPhoneDrawMsg(int level)
        {
            new CGPhoneDraw(level).SendMessage(5000);
        }
        public static void HandleMessage(GCPhoneDraw gcPhoneDraw)
        {
            serverData.phoneDrawCount++;
            GameConstantsConfig gameConstantsConfig = ManagerMediator.ConfigManager.GameConstantsConfig;
            // Draws left = capped video chances + capped red-packet chances + free chances − draws
            // used. The draw count was already incremented above, so this draw is included. For
            // example, 3 videos with a cap of 2, 7 packets at 3 per chance (7/3 = 2 by integer
            // division, cap 5), 1 free chance and 4 draws give 2+2+1−4 = 1.
            localData.haveChouJiangTimes = Math.Min(localData.showVideoCount, gameConstantsConfig.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX) + Math.Min(localData.openRedPacketCount / gameConstantsConfig.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM, gameConstantsConfig.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX) + gameConstantsConfig.PHONE_EVERYDAY_FREE_CHANCE_NUM - serverData.phoneDrawCount;
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshPhoneChipIconSignal.Dispatch();
            Singleton<ActivityModel>.Instance.SaveData();

            //播放抽奖动画，在那里处理领取奖励
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.StartChipTurnSignal.Dispatch(gcPhoneDraw);
        }
    }
}
