/*
 * Shows a timed gold button whose label and click result come from the persisted TimingGoldData in
 * ActivityModel, loaded in Start. A click first checks the daily count against
 * EVERYDAY_GET_GOLD_COINS_NUM, then checks the canReceive flag: it refreshes the label when the
 * flag is set and prompts that the time has not come otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;

namespace com.bribevex.Activity
{
    public class TimingGold : MonoBehaviour
    {
        [SerializeField]
        private Button button;
        [SerializeField]
        private Text tipValue;

        private ActivityModel localModel;
        private TimingGoldData timingGoldData;        

        private void Start()
        {
            button.onClick.AddListener(ClaimClick);

            localModel = Singleton<ActivityModel>.Instance;
            timingGoldData = localModel.localActivityData.timingGoldData;

            RefreshUI();
        }

        private void Update()
        {
        }

        private void ClaimClick()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

            // When the daily limit is reached, the prompt is shown and canReceive is never
            // consulted.
            if(timingGoldData.dailyCount >= ActivityModel.EVERYDAY_GET_GOLD_COINS_NUM)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.ReachMaxReceiveCount));
                return;
            }
            //领取时间到了
            if (timingGoldData.canReceive)
            {
                RefreshUI();
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString
                    (TextDictType.NoReachReceiveTime));
            }
        }

        private void RefreshUI()
        {
            // The label depends only on canReceive: either claimable text or the remaining
            // coolDownTime formatted as hours, minutes and seconds.
            if(timingGoldData.canReceive)
            {
                tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTitle);
            }
            else
            {
                tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTimeTitle,
                    SystemTimeManager.GetTimeHourMinuteSecondFormat(timingGoldData.coolDownTime));
            }
        }

    }
}
