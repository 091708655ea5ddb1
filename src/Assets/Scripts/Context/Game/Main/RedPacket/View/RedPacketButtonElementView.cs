/*
 * Drives the red packet button element. Init must run first, because it hides every part and
 * builds the paused wobble sequence that Refresh later plays or pauses. Refresh takes a
 * RedPacketButtonParameter and reads the model: when a packet is waiting it shows the ad icon, and
 * otherwise the cash button with the player's money. Clicking cash opens the money UI, and
 * clicking the icon asks the model to show the wait-open panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.Context.Game.Activity;
using DG.Tweening;

namespace com.bribevex.Context.Game.RedPacket
{
    /// <summary>
    /// Flags for Refresh: IsRefreshButton decides whether buttons and text update, and
    /// IsCanPlayRedPacketAnimation decides whether the burst may show.
    /// </summary>
    public class RedPacketButtonParameter
    {
        public bool IsRefreshButton = false;
        public bool IsCanPlayRedPacketAnimation = false;
    }
    public class RedPacketButtonElementView : UIElementView
    {
        private Sequence getADAnim = null;
        private Sequence haveOneAnim = null;

        /// <summary>
        /// Swing angle in degrees and the duration in seconds of each wobble step.
        /// </summary>
        private const float animEuler = 30f;
        private const float animTime = 0.25f;

        [AutoUIInject("GetCash")]
        public SDK.UI.EventTriggerListener GetCash = null;

        [AutoUIInject("GetAD/Icon")]
        public SDK.UI.EventTriggerListener GetAD = null;
        [AutoUIInject("GetAD/Icon")]
        public Image GetADIcon = null;

        [AutoUIInject("GetCash/Text")]
        public Text GetCashText = null;

        [AutoUIInject("RedPacketAnimation")]
        public GameObject RedPacketAnimation = null;

        public RedPacketButtonElementView(Transform elementViewTransform, SDK.UI.EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }


        /// <summary>
        /// Does nothing until HandleRedPackInfoMsg in the model has set IsInitSuccess.
        /// </summary>
        public void Refresh(RedPacketButtonParameter parameter)
        {
            if (Singleton<RedPacketModel>.Instance.IsInitSuccess)
            {
                if (parameter.IsCanPlayRedPacketAnimation && Singleton<RedPacketModel>.Instance.IsHaveRedCash)
                {
                    GameObjectHelper.SetActiveSilent(RedPacketAnimation, true);
                    // 1300 * 0.001f is 1.3 seconds, after which the burst hides again.
                    ManagerMediator.TaskQueueManager.DelayAction(delegate { GameObjectHelper.SetActiveSilent(RedPacketAnimation, false); }, 1300 * 0.001f);
                }

                // The burst step runs before this return, so a call that skips the button refresh
                // can still show the burst.
                if (!parameter.IsRefreshButton)
                {
                    return;
                }

                bool isHaveRedCash = Singleton<RedPacketModel>.Instance.IsHaveRedCash;
                // Exactly one of the two buttons stays visible, chosen by IsHaveRedCash.
                GameObjectHelper.SetActiveSilent(GetCash.gameObject, !isHaveRedCash);
                GameObjectHelper.SetActiveSilent(GetAD.transform.parent.gameObject, isHaveRedCash);

                GetCashText.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, Singleton<RedPacketModel>.Instance.PlayerMoney);
                if (Singleton<RedPacketModel>.Instance.IsHaveRedCash)
                {
                    // getADAnim is only created in Init, so Refresh needs Init to have run first.
                    getADAnim.Play();
                }
                else
                {
                    getADAnim.Pause();
                }
            }
        }

        public void Init()
        {
            GameObjectHelper.SetActiveSilent(Transform.gameObject, !ConfigManager.AppInfoConfig.IsNextVersion());
            GameObjectHelper.SetActiveSilent(GetCash.gameObject, false);
            GameObjectHelper.SetActiveSilent(GetAD.transform.parent.gameObject, false);
            GameObjectHelper.SetActiveSilent(RedPacketAnimation, false);
            getADAnim = DOTween.Sequence();
            // Each step takes 0.25 s: tilt to -30, then 15, then -30, then 15, and settle at -11.
            // After a 2 s pause, one loop lasts 5 × 0.25 + 2 = 3.25 s.
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -11f), animTime));
            getADAnim.AppendInterval(2f);
            // -1 makes the sequence loop forever, and it stays paused until Refresh plays it.
            getADAnim.SetLoops(-1);
            getADAnim.Pause();
            GetCash.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.MoneyMain
                });
            };

            GetAD.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // Passing true opens the wait-open panel. If no packet exists, the model re-checks
                // the server instead, and the refresh it triggers suppresses the burst.
                Singleton<RedPacketModel>.Instance.GetADHandler(true);
            };
        }
    }
}
