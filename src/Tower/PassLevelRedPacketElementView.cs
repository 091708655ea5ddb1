/*
 * Drives one red-packet slot owned by a PassLevelUIView. Init sets its claimable label and wires
 * its click; a click on a claimable slot records itself on the owner and asks TowerModel to show a
 * video or interstitial, whose callback either ends further claims or shows a prompt.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class PassLevelRedPacketElementView : AutoInjectUI
    {
        public bool canGet = false;
        PassLevelUIView passView;


        [AutoUIInject(true)]
        public Image imgRedPacket;

        [AutoUIInject("txGetState")]
        public LinkImageText txGetState;

        [AutoUIInject("txCount")]
        public LinkImageText txCount;

        [AutoUIInject(true)]
        public EventTriggerListener lisener;
        public void Init(PassLevelUIView passView,bool canGet)
        {
            this.canGet = canGet;
            this.passView = passView;
            txCount.gameObject.SetActive(false);
            txGetState.text = canGet ? "可领取" : "不可领取";
            // Dividing a Color scales each channel into 0..1, so 113 becomes about 0.44; claimable
            // slots get a green tone, others grey.
            txGetState.color = canGet ? new Color(113,255,50,255)/255f: new Color(123, 123, 123, 255) / 255f;
            lisener.OnClickDelegate = delegate (GameObject go, UnityEngine.EventSystems.PointerEventData evt)
            {
                GetEvent();
            };
        }

        public void GetEvent()
        {
            if (canGet)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // The slot is marked as current and the click flag is set before the ad call, so
                // both are in place whenever the callback runs.
                passView.crtPassRedPacketView = this;
                passView.clickRedPacket = true;
                Singleton<TowerModel>.Instance.ShowVideoOrInterstialRedPacket((isGet, isHaveAd) =>
                {
                    if (isGet)
                    {
                        canGet = false;
                    }
                    else
                    {
                        // A failed claim shows WaitRedPacket when an ad exists and VideoNotYet
                        // otherwise; canGet stays true so the slot can be tried again.
                        if (isHaveAd)
                        {
                            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.WaitRedPacket));
                        }
                        else
                        {
                            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.VideoNotYet));
                        }
                    }
                });
            }
        }
    }
}
