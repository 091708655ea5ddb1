/*
 * Shows the video red packet icon, which allows a fixed number of free claims per day with a
 * cooldown between them. Initialize hides the icon when IsNextVersion is true; otherwise it loads
 * VideoRedPacketData, listens on VideoRedpacketSignal and refreshes. A click checks the remaining
 * count and the cooldown, then GetReward requests the ad if red cash is available. When the signal
 * fires, RedpacketClaimed counts the claim, stamps the time, saves and refreshes. RefreshUI drives
 * a countdown through CountDownTimeManager while the cooldown runs.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.SDK;
using com.bribevex.Context.Game.Activity;
using strange.extensions.context.impl;

namespace com.bribevex.Activity
{
    public class VideoRedPacket : ActivityIconBase
    {
        [SerializeField]
        GameObject tip;
        [SerializeField]
        Text tipValue;
        [SerializeField]
        Text name;
        [SerializeField]
        GameObject redDot;

        private ActivityModel localModel;
        private VideoRedPacketData baseData;

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.VideoRedpacketSignal.RemoveListener(RedpacketClaimed);
        }

        private void Start()
        {
        }

        protected override void Initialize()
        {
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                GameObjectHelper.SetActiveSilent(this.gameObject, false);
                return;
            }
            // Reactivates the icon, because an earlier call may have hidden it.
            GameObjectHelper.SetActiveSilent(this.gameObject, true);

            localModel = Singleton<ActivityModel>.Instance;
            baseData = localModel.localActivityData.videoRedPacketData;

            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.VideoRedpacketSignal.AddListener(RedpacketClaimed);

            RefreshUI();

            base.Initialize();

        }

        private void OnEnable()
        {
        }

        private void Update()
        {
        }

        public override void OpenViewClick()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

            // Remaining claims are the free count minus dailyCount. For example, 5 - 5 = 0 blocks
            // the click.
            if (ActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM - baseData.dailyCount <= 0)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.TheGoldCoinUpperLimit));
                return;
            }

            int cdTime = ActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
            // ServerTime and lastClaimTime are compared in milliseconds against cdTime in seconds,
            // hence the * 1000. For example, cdTime 300 with 120000 ms elapsed is still cooling.
            if (ManagerMediator.SystemTimeManager.ServerTime - baseData.lastClaimTime < (cdTime * 1000))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.CoolingTime));
                return;
            }

            GetReward();
        }

        private void GetReward()
        {
            if (!Singleton<RedPacketModel>.Instance.IsHaveRedCash)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.WaitRedPacket));
                return;
            }
            // Tags the opening as a video red packet before requesting the ad.
            localModel.OpenRedPacketType = OpenRedPacketType.VideoRedPacket;
            Singleton<RedPacketModel>.Instance.GetADHandler(true);
        }

        private void RedpacketClaimed()
        {
            // Stamping the server time restarts the cooldown from this claim.
            baseData.dailyCount++;
            baseData.lastClaimTime = ManagerMediator.SystemTimeManager.ServerTime;
            localModel.SaveData();
            RefreshUI();
        }

        protected override void RefreshUI()
        {
            int RedPacketAdPriceLimit = ActivityModel.ACT_RED_PACKET_CASH_MONEY_MAX;
            // Uses >= here, so money exactly at the cap (for example, 2.0 becoming 200 against
            // 200) already hides the icon.
            if (localModel.gameDetailData.RedpacketMoney * 100f >= RedPacketAdPriceLimit)
            {
                GameObjectHelper.SetActiveSilent(this.gameObject, false);
                return;
            }
            int vedioFreeTime = ActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM;
            if (vedioFreeTime - baseData.dailyCount <= 0)
            {
                // Once today's claims are used up, the Animator stops, the rotation resets and the
                // tip is cleared and hidden.
                gameObject.GetComponent<Animator>().enabled = false;
                gameObject.transform.localEulerAngles = Vector3.zero;
                GameObjectHelper.SetActiveSilent(redDot, false);
                tipValue.text = "";
                GameObjectHelper.SetActiveSilent(tip, false);
                return;
            }
            int cdTime = ActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
            GameObjectHelper.SetActiveSilent(tip, true);
            // Elapsed seconds since the last claim; for example, 90000 ms becomes 90.
            float resultValue = MathUtils.SafeDivideLong(ManagerMediator.SystemTimeManager.ServerTime - baseData.lastClaimTime, 1000);
            if (resultValue < cdTime)
            {
                SetRotate(false);
                GameObjectHelper.SetActiveSilent(redDot.gameObject, false);
                // Registers a countdown under the fixed key "vedioRedPacket" for the seconds left.
                // For example, cdTime 300 with 90 seconds elapsed leaves 210. While time is above
                // 0, the callback updates the tip text. At 0 it removes the key and calls
                // RefreshUI again, which then takes the free count branch.
                Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("vedioRedPacket",
                    cdTime - resultValue,(int time) =>
                     {
                         if (time <= 0)
                         {
                             Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("vedioRedPacket");
                             RefreshUI();
                         }
                         else
                         {
                             tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.VideoOpenTimeTitle,
                             SystemTimeManager.GetTimeHourMinuteSecondFormat(time));
                         }
                     });
            }
            else
            {
                // With the cooldown over, the tip shows the claims left today and the icon rotates
                // with its red dot.
                tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.FreeTodayNumTitle,
                             vedioFreeTime - baseData.dailyCount);
                SetRotate(true);
                GameObjectHelper.SetActiveSilent(redDot, true);
            }
        }

    }
}
