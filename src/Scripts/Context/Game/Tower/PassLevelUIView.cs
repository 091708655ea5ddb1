/*
 * Shows the level result panel with the coin reward, up to six red packets, a double-coins button
 * and a prompt window. On show, the view raises the play count, hides the result mask, reads the
 * success flag and coin amount from the show params, lays out the packets and sets the title,
 * sound and packet states. The unclaimed packet count lives on TowerModel, drops each time a
 * packet's amount is filled in, and steers a hand pointer to the next claimable packet. Leaving
 * closes the panel and dispatches the next-level signal, with an interstitial ad first unless
 * coins were doubled or a packet was opened.
 */
using System;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using DataPacker;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class PassLevelUIView : TowerBaseUIView
    {
        [AutoUIInject("Panel/btnContinue")]
        public EventTriggerListener btnContinue;

        [AutoUIInject("Panel/btnGet")]
        public EventTriggerListener btnGet;

        [AutoUIInject("Panel/btnGet/Value")]
        public LinkImageText txBtnGet;

        [AutoUIInject("Panel/txBg/txCoinNum")]
        public LinkImageText txCoinNum;

        [AutoUIInject("Panel/imgTitle")]
        public Image imgTitle;

        [AutoUIInject("Panel/txRedPacketTip")]
        public LinkImageText txRedPacketTip;

        /// <summary>
        /// The layout and init loops below index slots 0 to 5, so this array must hold six packet
        /// views.
        /// </summary>
        [AutoUIInject("Panel/RedPacketRoot/PassLevelRedPacket (?)", 0, 6)]
        public PassLevelRedPacketElementView[] PassLevelRedPackets;

        [AutoUIInject("Panel/hand")]
        public Transform hand;

        [AutoUIInject("TixinWnd")]
        public Transform TixinWnd;

        [AutoUIInject("TixinWnd/btnThink")]
        public EventTriggerListener btnThink;
        [AutoUIInject("TixinWnd/btnGiveUp")]
        public EventTriggerListener btnGiveUp;

        /// <summary>
        /// RefleshCrtRedPacketAmount fills in this packet. If it is null when the signal arrives,
        /// the refresh does nothing.
        /// </summary>
        public PassLevelRedPacketElementView crtPassRedPacketView;

        private bool isSuccess;
        private double getCoin;

        /// <summary>
        /// The count is stored on TowerModel, not on this view, so decrementing it here changes the
        /// model's value.
        /// </summary>
        public int CrtPassLevelRedPacket
        {
            get
            {
                return Singleton<TowerModel>.Instance.CrtPassRedPacketCount;
            }
            set
            {
                Singleton<TowerModel>.Instance.CrtPassRedPacketCount = value;
            }
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.playPassCount++;
            Singleton<TowerSignalManager>.Instance.ViewSignalManager.HideResultMaskSignal.Dispatch();
            InitData();
            RedPacketLayOut();
            // InitData runs first because InitView reads isSuccess and getCoin. RedPacketLayOut
            // also runs first because InitView places the hand from packet 0's transform.
            InitView();
        }

        public float remainTime;

        public void InitData()
        {
            // Param 0 is the success flag, defaulting to false. Param 1 is the coin amount,
            // defaulting to 0.
            isSuccess = ShowParams.GetParam(0, false);
            getCoin = ShowParams.GetParam(1, 0d);
            remainTime = 5f;
            txCoinNum.text = StringUtils.ToLargeNum(getCoin);
        }

        public void RedPacketLayOut()
        {
            // Only the first count slots stay active; for example, a count of 3 leaves slots 0 to
            // 2 visible.
            for (int i = 0; i < 6; ++i)
            {
                PassLevelRedPackets[i].gameObject.SetActive(i < CrtPassLevelRedPacket);
            }

            // A count of 0 matches no case, and all slots are already hidden above. Counts above 6
            // also match no case and leave positions unchanged.
            switch (CrtPassLevelRedPacket)
            {
                case 1:
                    this.PassLevelRedPackets[0].transform.localScale = Vector3.one;
                    this.PassLevelRedPackets[0].transform.localPosition = Vector3.zero;
                    break;

                case 2:
                    // Scale is reset on all six slots, including hidden ones, because transforms
                    // keep whatever scale an earlier layout gave them.
                    this.PassLevelRedPackets.ForEach(p => { p.transform.localScale = Vector3.one; });
                    this.PassLevelRedPackets[0].transform.localPosition = new Vector3(-165, 39, 0);
                    this.PassLevelRedPackets[1].transform.localPosition = new Vector3(165, 39, 0);
                    break;

                case 3:
                    // Three packets sit in one row at y 106, 235 units apart, scaled to 0.721.
                    this.PassLevelRedPackets.ForEach(p => { p.transform.localScale = Vector3.one * 0.721f; });
                    this.PassLevelRedPackets[0].transform.localPosition = new Vector3(-235, 106, 0);
                    this.PassLevelRedPackets[1].transform.localPosition = new Vector3(0, 106, 0);
                    this.PassLevelRedPackets[2].transform.localPosition = new Vector3(235, 106, 0);
                    break;

                case 4:
                    // Four packets form a 2×2 grid, 304 units apart horizontally and 330
                    // vertically.
                    this.PassLevelRedPackets.ForEach(p => { p.transform.localScale = Vector3.one * 0.651f; });
                    this.PassLevelRedPackets[0].transform.localPosition = new Vector3(-152, 138, 0);
                    this.PassLevelRedPackets[1].transform.localPosition = new Vector3(152, 138, 0);
                    this.PassLevelRedPackets[2].transform.localPosition = new Vector3(-152, -192, 0);
                    this.PassLevelRedPackets[3].transform.localPosition = new Vector3(152, -192, 0);
                    break;

                case 5:
                    // Five packets put three in the top row and two centred below at x ±108.
                    this.PassLevelRedPackets.ForEach(p => { p.transform.localScale = Vector3.one * 0.619f; });
                    this.PassLevelRedPackets[0].transform.localPosition = new Vector3(-220, 133, 0);
                    this.PassLevelRedPackets[1].transform.localPosition = new Vector3(0, 133, 0);
                    this.PassLevelRedPackets[2].transform.localPosition = new Vector3(220, 133, 0);
                    this.PassLevelRedPackets[3].transform.localPosition = new Vector3(-108, -182, 0);
                    this.PassLevelRedPackets[4].transform.localPosition = new Vector3(108, -182, 0);
                    break;

                case 6:
                    // Six packets form two rows of three with the same spacing as the five-packet
                    // top row.
                    this.PassLevelRedPackets.ForEach(p => { p.transform.localScale = Vector3.one * 0.619f; });
                    this.PassLevelRedPackets[0].transform.localPosition = new Vector3(-220, 133, 0);
                    this.PassLevelRedPackets[1].transform.localPosition = new Vector3(0, 133, 0);
                    this.PassLevelRedPackets[2].transform.localPosition = new Vector3(220, 133, 0);
                    this.PassLevelRedPackets[3].transform.localPosition = new Vector3(-220, -182, 0);
                    this.PassLevelRedPackets[4].transform.localPosition = new Vector3(0, -182, 0);
                    this.PassLevelRedPackets[5].transform.localPosition = new Vector3(220, -182, 0);
                    break;
            }
        }

        public void ChangeHandPos()
        {
            // The hand goes to the first claimable packet in array order. When none is left, the
            // hand is hidden.
            var view = PassLevelRedPackets.Where(p => p.canGet).FirstOrDefault();
            if (view != null)
            {
                // The offset is given in the packet's local space, so it scales along with the
                // packet.
                hand.transform.position = view.transform.TransformPoint(new Vector3(30.8f, 16.2f, 0));
            }
            else
            {
                hand.gameObject.SetActive(false);
            }
        }

        public void InitView()
        {
            // With packets left, the tip text and hand are shown and the hand starts at slot 0.
            // Otherwise both are hidden and the model shows a native ad view for the
            // pass-red-packet slot.
            if (CrtPassLevelRedPacket > 0)
            {
                txRedPacketTip.gameObject.SetActive(true);
                hand.transform.position = PassLevelRedPackets[0].transform.TransformPoint(new Vector3(30.8f, 16.2f, 0));
            }
            else
            {
                txRedPacketTip.gameObject.SetActive(false);
                Singleton<TowerModel>.Instance.ShowNative(ClickNativeView.JumpResourceId.passRedPacket);
                hand.gameObject.SetActive(false);
            }

            if (isSuccess)
            {
                RSpriteLoader.SetSprite(imgTitle, SpriteId.Image_ShengLi);
                txRedPacketTip.text = ManagerMediator.TextDict.GetString(TextDictType.WinRedPacket, CrtPassLevelRedPacket);
                ManagerMediator.AudioManager.PlayAudio(AudioId.GameWin);

                for (int i = 0; i < 6; i++)
                {
                    // On a win, the second Init argument is true only for the first count slots.
                    PassLevelRedPackets[i].Init(this, i < CrtPassLevelRedPacket);
                }
            }
            else
            {
                RSpriteLoader.SetSprite(imgTitle, SpriteId.Image_ShiBai);
                txRedPacketTip.text = ManagerMediator.TextDict.GetString(TextDictType.LoseRedPacket, 1);
                ManagerMediator.AudioManager.PlayAudio(AudioId.GameLose);

                // On a loss, only slot 0 gets true, across every slot in the array.
                Enumerable.Range(0, PassLevelRedPackets.Length).ToArray().
                ForEach(i => PassLevelRedPackets[i].Init(this, i == 0));
            }

            // With no coins, the double button is hidden and Continue is centred horizontally,
            // keeping its y.
            if (getCoin <= 0)
            {
                btnGet.gameObject.SetActiveSilent(false);
                btnContinue.transform.localPosition = new Vector3(0, btnContinue.transform.localPosition.y, 0);
            }
        }

        //加倍领取
        public void GetEvent()
        {
            // Once a video has succeeded, further taps do nothing.
            if (clickDoubleCoin == false)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // ShowCoinVideoSuccess is the success callback, and no failure callback is given.
                IdiomSDKManager.ShowVideo(ShowCoinVideoSuccess, null, "rewardSuccess", "passLevel");
            }
        }

        public void ShowCoinVideoSuccess()
        {
            // The coin amount is sent out from the button's position, then the button is marked
            // used and greyed.
            SignalManager.ViewSignalManager.GetCoinShowSignal.Dispatch(getCoin, btnGet.transform.position);
            clickDoubleCoin = true;
            btnGet.GetComponent<RectTransform>().MakeGrey(true);

            // With no packets left, the gold claim is shown and the panel continues at once.
            // Otherwise a prompt is shown and the panel stays open so packets can still be opened.
            if (CrtPassLevelRedPacket <= 0)
            {
                SignalManager.ViewSignalManager.ShowClaimGoldSignal.Dispatch("+" + StringUtils.ToLargeNum(getCoin));
                ContinueEvent();
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("+" + StringUtils.ToLargeNum(getCoin));
            }
        }

        //继续下一关
        public void ContinueEvent()
        {
            // On a won boss level with packets still unclaimed, the prompt window opens instead of
            // leaving, and ThinkEvent or GiveUpEvent decides what happens next.
            if (Model.TablePassLevel.isBoss && CrtPassLevelRedPacket > 0 && isSuccess)
            {
                TixinWnd.gameObject.SetActive(true);
            }
            else if (clickDoubleCoin || clickRedPacket)
            {
                Continue();
            }
            else
            {
                // Both ad callbacks are Continue, so the player moves on whether the ad shows or
                // not.
                Model.ShowInterstitialAd(Continue, Continue, "show", "PassLevelContinue");
            }
        }

        public void Continue()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.PassLevel);
            // The panel closes before the next-level signal is sent with the success flag.
            SignalManager.ViewSignalManager.NextLevelSignal.Dispatch(isSuccess, null);
        }

        /// <summary>
        /// The current packet view switches to its claimed state: label, opened sprite and amount
        /// text with the currency suffix. The packet moves up 20 units and its label down 20. The
        /// model count then drops by one, and the hand moves on to the next claimable packet.
        /// </summary>
        public void RefleshCrtRedPacketAmount(float amount)
        {
            if (crtPassRedPacketView != null)
            {
                crtPassRedPacketView.txGetState.text = "已领取";
                RSpriteLoader.SetSprite(crtPassRedPacketView.imgRedPacket, SpriteId.Image_ZhanDouHongBao1);
                crtPassRedPacketView.txCount.text = amount + "元";
                crtPassRedPacketView.txCount.gameObject.SetActive(true);
                crtPassRedPacketView.imgRedPacket.SetNativeSize();
                crtPassRedPacketView.transform.localPosition += (new Vector3(0, 20, 0));
                crtPassRedPacketView.txGetState.color = Color.white;
                crtPassRedPacketView.txGetState.transform.localPosition -= (new Vector3(0, 20, 0));
                CrtPassLevelRedPacket--;
                ChangeHandPos();
            }
        }

        public void ThinkEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            TixinWnd.gameObject.SetActive(false);
            // The prompt closes, and the first claimable packet is opened as if tapped. If none
            // remains, the panel just stays open.
            var view = PassLevelRedPackets.Where(p => p.canGet).FirstOrDefault();
            if (view != null)
            {
                view.GetEvent();
            }
        }

        public void GiveUpEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // This matches ContinueEvent's leaving branches but skips the boss check, so the
            // prompt cannot reopen.
            if (clickDoubleCoin || clickRedPacket)
            {
                Continue();
            }
            else
            {
                Model.ShowInterstitialAd(Continue, Continue, "show", "PassLevelContinue");
            }
        }

        public bool clickRedPacket;
        public bool clickDoubleCoin;

        protected override void OnHide()
        {
            base.OnHide();
            // The native ad content that the model may have shown in InitView is cleaned up after
            // the base hide.
            Model.CleanNative();
        }
    }
}
