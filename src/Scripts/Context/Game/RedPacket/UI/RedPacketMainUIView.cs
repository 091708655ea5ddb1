/*
 * Drives the red-packet popup, which holds several sub-panels in one UI: a waiting envelope, the
 * opened result, an account form, a submit receipt, a last-record card and a threshold tip.
 * InitAfterShow reads a panel type and an amount from the show parameters, hides every sub-panel
 * and lets OpenPanel reveal the requested one. Buttons reach the public handlers through the
 * mediator. Submitting the form sends a draw request and sets Model.IsHaveSub, which
 * ReceiveSubResult clears when the reply arrives through a signal. Close handlers play a shrink
 * tween and then dispatch CloseUISignal for this UI, and most also run and clear one-shot
 * callbacks held on Model.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.bribevex.SDK.RedPacket;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;
namespace com.bribevex.Context.Game.RedPacket
{
    public class RedPacketMainUIView : RedPacketBaseUIView
    {
        /// <summary>
        /// Full-screen backdrop. OpenPanel turns it on only for the waiting, dropped, opened and
        /// get-cash cases; the form, receipt, record and tip cases leave it hidden.
        /// </summary>
        [AutoUIInject(new string[] { "Panel/Bg" })]
        public GameObject PanelMask;

        [AutoUIInject(new string[] { "Panel/WaitOpenPanel" })]
        public GameObject WaitOpenPanel;
        [AutoUIInject(new string[] { "Panel/WaitOpenPanel/Tips2" })]
        public Text WaitOpenTips;

        [AutoUIInject(new string[] { "Panel/WaitOpenPanel/CloseBtn" })]
        public EventTriggerListener CloseWaitOpen;
        [AutoUIInject(new string[] { "Panel/WaitOpenPanel/OpenBtn" })]
        public EventTriggerListener OpenRed;
        [AutoUIInject(new string[] { "Panel/WaitOpenPanel/WaitOpenBtn" })]
        public EventTriggerListener WaitOpenBtn;

        [AutoUIInject(new string[] { "Panel/OpenedPanel" })]
        public GameObject OpenedPanel;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/MoneyNum" })]
        public Text OpenedTotalMoneyNum;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/Text" })]
        public Text OpenedCurMoneyNum;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/MoneyNum/Tips" })]
        public Text OpenedMoneyNumMax;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/GetCash" })]
        public EventTriggerListener OpenedGetCash;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/GetCashRecord" })]
        public EventTriggerListener OpenedGetCashRecord;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/CloseBtn" })]
        public EventTriggerListener OpenedCloseBtn;
        [AutoUIInject(new string[] { "Panel/OpenedPanel/Tips" })]
        public Text OpenedTips;

        /// <summary>
        /// Each info panel has an outer mask object and an inner panel. CloseInfo tests the mask's
        /// active state, and the inner panel is the object that gets tweened.
        /// </summary>
        [AutoUIInject(new string[] { "Panel/FillInfoPanel" })]
        public GameObject FillInfoPanelMask;
        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel" })]
        public GameObject FillInfoPanel;
        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel/Text" })]
        public Text FillInfoMoneyNumMax;
        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel/InputAcount" })]
        public InputField FillInfoInputAcount;
        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel/InputName" })]
        public InputField FillInfoInputName;
        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel/InputPhone" })]
        public InputField FillInfoInputPhone;

        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel/SubFillInfo" })]
        public EventTriggerListener SubFillInfo;
        [AutoUIInject(new string[] { "Panel/FillInfoPanel/FillInfoPanel/Close" })]
        public EventTriggerListener FillInfoClose;

        [AutoUIInject(new string[] { "Panel/SubInfoPanel" })]
        public GameObject SubInfoPanelMask;
        [AutoUIInject(new string[] { "Panel/SubInfoPanel/SubInfoPanel" })]
        public GameObject SubInfoPanel;
        [AutoUIInject(new string[] { "Panel/SubInfoPanel/SubInfoPanel/Id" })]
        public Text SubInfoPanelId;
        [AutoUIInject(new string[] { "Panel/SubInfoPanel/SubInfoPanel/Account" })]
        public Text SubInfoPanelAccount;

        [AutoUIInject(new string[] { "Panel/SubInfoPanel/SubInfoPanel/Close" })]
        public EventTriggerListener SubInfoClose;

        [AutoUIInject(new string[] { "Panel/RecordInfoPanel" })]
        public GameObject RecordInfoPanelMask;
        [AutoUIInject(new string[] { "Panel/RecordInfoPanel/RecordInfoPanel" })]
        public GameObject RecordInfoPanel;

        [AutoUIInject(new string[] { "Panel/RecordInfoPanel/RecordInfoPanel/ID" })]
        public Text RecordInfoID;
        [AutoUIInject(new string[] { "Panel/RecordInfoPanel/RecordInfoPanel/Date" })]
        public Text RecordInfoDate;
        [AutoUIInject(new string[] { "Panel/RecordInfoPanel/RecordInfoPanel/Cash" })]
        public Text RecordInfoCash;
        [AutoUIInject(new string[] { "Panel/RecordInfoPanel/RecordInfoPanel/ShenHe" })]
        public GameObject RecordInfoShenHe;

        [AutoUIInject(new string[] { "Panel/RecordInfoPanel/RecordInfoPanel/Close" })]
        public EventTriggerListener RecordInfoClose;


        [AutoUIInject(new string[] { "Panel/TipPanel" })]
        public GameObject TipPanelMask;

        [AutoUIInject(new string[] { "Panel/TipPanel/TipPanel" })]
        public GameObject TipPanel;

        [AutoUIInject(new string[] { "Panel/TipPanel/TipPanel/Confirm" })]
        public EventTriggerListener TipClose;

        [AutoUIInject(new string[] { "Panel/TipPanel/TipPanel/Text" })]
        public Text TipMoneyNumMax;

        /// <summary>
        /// Account text captured at submit time, so ReceiveSubResult can show it on the receipt
        /// once the reply comes back.
        /// </summary>
        private string _alipayAccount;

        /// <summary>
        /// Blocks repeat presses of the open button. OpenRedEvent clears it again once more than
        /// 15000 ServerTime units have passed since Model.LastClickRedOpenTime.
        /// </summary>
        public bool IsClickOpen = false;

        /// <summary>
        /// Selects the sub-panel that OpenPanel shows; read from show parameter 0, with
        /// WaitOpenPanel as the default.
        /// </summary>
        private OpenRedPacketPanelType _panelType;

        /// <summary>
        /// Amount from show parameter 1, default 0. HaveOpenPanel shows it as the won amount, and
        /// TipPanel truncates it to an int and uses it as the cash limit.
        /// </summary>
        private float _money;

        /// <summary>
        /// The texts are filled first. Then every sub-panel, the backdrop and the record button are
        /// hidden, so OpenPanel starts from a blank state whatever the previous show left active.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            SetMaxCashLimit(Model.CanGetCashLimit);
            SetGetRedPacketTips();
            _panelType = ShowParams.GetParam(0, OpenRedPacketPanelType.WaitOpenPanel);
            _money = ShowParams.GetParam(1, 0f);
            WaitOpenPanel.SetActive(false);
            OpenedPanel.SetActive(false);
            FillInfoPanelMask.SetActive(false);
            SubInfoPanelMask.SetActive(false);
            RecordInfoPanelMask.SetActive(false);
            TipPanelMask.SetActive(false);
            PanelMask.SetActive(false);
            OpenedGetCashRecord.gameObject.SetActive(false);
            OpenPanel();
        }

        /// <summary>
        /// Maps the panel type to the first visible panel; a type with no case leaves everything
        /// hidden.
        /// </summary>
        private void OpenPanel()
        {
            switch (_panelType)
            {
                case OpenRedPacketPanelType.WaitOpenPanel:
                    {
                        PanelMask.SetActive(true);
                        ShowWaitOpen();
                        break;
                    }
                // The dropped variant hides the close button and shows the wait button before the
                // envelope grows in.
                case OpenRedPacketPanelType.DropWaitOpenPanel:
                    {
                        PanelMask.SetActive(true);
                        CloseWaitOpen.gameObject.SetActive(false);
                        WaitOpenBtn.gameObject.SetActive(true);
                        ShowWaitOpen();
                    }
                    break;
                case OpenRedPacketPanelType.HaveOpenPanel:
                    {
                        PanelMask.SetActive(true);
                        ShowHaveOpen(_money);
                    }
                    break;
                // Passes _money as the limit: 30.0 becomes 30, while 0 makes OpenCashTips fall
                // back to Model.CanGetCashLimit.
                case OpenRedPacketPanelType.TipPanel:
                    {
                        OpenCashTips((int)_money);
                        break;
                    }
                case OpenRedPacketPanelType.SubInfoPanel:
                    {
                        ShowSubInfo();
                        break;
                    }
                case OpenRedPacketPanelType.RecordInfoPanel:
                    {
                        OpenCashRecord();
                        break;
                    }
                case OpenRedPacketPanelType.FillInfoPanel:
                    {
                        ShowFillInfo();
                        break;
                    }
                case OpenRedPacketPanelType.HaveOpenGetCashPanel:
                    {
                        PanelMask.SetActive(true);
                        GetCashHandler();
                        break;
                    }
            }
        }

        public void SetMaxCashLimit(int num)
        {
            // Both limit texts are formatted from the same number, one for the opened panel and
            // one for the form.
            OpenedMoneyNumMax.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip1, num);
            FillInfoMoneyNumMax.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip2, num);
        }

        public void SetGetRedPacketTips()
        {
            // The same path hint is written to both the waiting panel and the opened panel.
            WaitOpenTips.text = OpenedTips.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketGetPath);
        }

        public void ShowWaitOpen()
        {
            // Grows the waiting envelope in, then hides the opened panel with no animation.
            ObjShowAnim(WaitOpenPanel.transform, true);

            GameObjectHelper.SetActiveSilent(OpenedPanel, false);
        }

        public void ShowHaveOpen(float moneyNum)
        {
            // Shrinks the waiting envelope over 0.2s and deactivates it when the tween ends, while
            // the opened panel grows to scale 1.4. The record button shows only if
            // Model.IsHaveDrawRecord is set.
            ObjShowAnim(WaitOpenPanel.transform, false).OnComplete(() =>
            {
                WaitOpenPanel.SetActive(false);
            });

            OpenedGetCashRecord.gameObject.SetActive(Model.IsHaveDrawRecord);

            ObjShowAnim(OpenedPanel.transform, true, 1.4f);

            OpenedCurMoneyNum.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, moneyNum);
            OpenedTotalMoneyNum.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketBalance, Model.PlayerMoney);
            // With the current amount visible, the balance line sits at y -115. GetCashHandler
            // hides the amount and moves the balance down to y -200.
            OpenedTotalMoneyNum.rectTransform.anchoredPosition = new Vector3(0, -115, 0);
            OpenedCurMoneyNum.gameObject.SetActive(true);

        }

        /// <summary>
        /// Shows the opened panel in its balance-only form: no won amount, and the balance text
        /// lowered to y -200.
        /// </summary>
        public void GetCashHandler()
        {
            ObjShowAnim(OpenedPanel.transform, true, 1.4f).OnComplete(() =>
            {

            });

            OpenedCurMoneyNum.gameObject.SetActive(false);
            OpenedGetCashRecord.gameObject.SetActive(Model.IsHaveDrawRecord);
            OpenedTotalMoneyNum.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketBalance, Model.PlayerMoney);
            OpenedTotalMoneyNum.rectTransform.anchoredPosition = new Vector3(0, -200, 0);
        }

        /// <summary>
        /// Returns the tween so callers can chain OnComplete. Showing activates the object first,
        /// then scales it from half size to full. With scaler 1.4 that is 0.7 to 1.4 in 0.5s with
        /// an overshoot ease. Hiding snaps the object to full size and shrinks it to a tenth (1.4
        /// to 0.14) in 0.2s. Hiding does not deactivate the object, so callers do that in
        /// OnComplete.
        /// </summary>
        private DG.Tweening.Tween ObjShowAnim(Transform obj, bool state, float scaler = 1f)
        {
            if (state)
            {
                obj.gameObject.SetActive(true);
                obj.localScale = Vector3.one * 0.5f * scaler;
                return obj.DOScale(Vector3.one * scaler, 0.5f).SetEase(Ease.OutBack);
            }
            else
            {
                obj.localScale = Vector3.one * scaler;
                return obj.DOScale(Vector3.one * 0.1f * scaler, 0.2f).SetEase(Ease.InBack);
            }

        }

        public void OpenCashTips(int cashLimit = 0)
        {
            // A limit of 0 means Model.CanGetCashLimit is used. If the balance already reaches the
            // limit, the tip is skipped and the account form opens instead. With a limit of 20, a
            // balance of 25 opens the form, while a balance of 5 shows the tip naming 20.
            cashLimit = cashLimit == 0 ? Model.CanGetCashLimit : cashLimit;
            if (Model.PlayerMoney >= cashLimit)
            {
                ShowFillInfo();
                return;
            }
            TipMoneyNumMax.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip3, cashLimit);
            GameObjectHelper.SetActiveSilent(TipPanelMask, true);
            ObjShowAnim(TipPanel.transform, true);
        }

        private void ShowFillInfo()
        {
            GameObjectHelper.SetActiveSilent(FillInfoPanelMask, true);
            ObjShowAnim(FillInfoPanel.transform, true);
        }

        private void ShowSubInfo()
        {
            GameObjectHelper.SetActiveSilent(SubInfoPanelMask, true);
            ObjShowAnim(SubInfoPanel.transform, true);
        }

        public void ReceiveSubResult(GCRedPackDraw msg)
        {
            // IsHaveSub is cleared first, so the form can be submitted again whatever the outcome.
            // RefreshState runs on success and on failure.
            Model.IsHaveSub = false;
            if (msg.success)
            {
                // On success the form's mask is hidden at once with no tween. The receipt then
                // shows the submitted account and the order id.
                GameObjectHelper.SetActiveSilent(FillInfoPanelMask, false);

                ShowSubInfo();
                SubInfoPanelAccount.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip4, _alipayAccount);
                SubInfoPanelId.text = msg.orderId;
                // The money screen is told the new total only while it is open. redPackTotal is
                // divided by 100, so 1250 becomes 12.5.
                if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.MoneyMain))
                {
                    Singleton<Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.RedPacketRefreshSignal.Dispatch(msg.redPackTotal / 100f);
                }
                // Asks for the draw records again after a successful submit.
                RedPacketHandleMessage.SendRedPackDrawRecordMsg(false);

                OpenedTotalMoneyNum.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketBalance, Model.PlayerMoney);


            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("提交失败！");
            }
            Model.RefreshState(true, true);
        }

        /// <summary>
        /// Closes whichever info panels are showing. Each one shrinks, then its mask is hidden and
        /// the whole UI is closed. If more than one panel is active, each schedules its own close
        /// dispatch.
        /// </summary>
        public void CloseInfo()
        {
            if (FillInfoPanelMask.activeSelf)
            {
                ObjShowAnim(FillInfoPanel.transform, false).OnComplete(() =>
                {
                    GameObjectHelper.SetActiveSilent(FillInfoPanelMask, false);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                });
            }
            if (SubInfoPanelMask.activeSelf)
            {
                ObjShowAnim(SubInfoPanel.transform, false).OnComplete(() =>
                {
                    GameObjectHelper.SetActiveSilent(SubInfoPanelMask, false);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                });
            }

            if (RecordInfoPanelMask.activeSelf)
            {
                ObjShowAnim(RecordInfoPanel.transform, false).OnComplete(() =>
                {
                    GameObjectHelper.SetActiveSilent(RecordInfoPanelMask, false);
                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                });
            }
        }

        public void CloseCashTips()
        {
            // After shrinking, the tip hides its mask and closes the whole UI instead of returning
            // to another panel.
            ObjShowAnim(TipPanel.transform, false).OnComplete(() =>
            {
                GameObjectHelper.SetActiveSilent(TipPanelMask, false);
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            });

        }

        public void OnSubInfoHandle()
        {
            // Validation stops at the first problem and shows its prompt, in this order: empty
            // account, empty name, empty phone, then a phone whose length is not 11 characters.
            // Only the phone's length is checked, not its content. IsHaveSub turns a second press
            // into a no-op until ReceiveSubResult clears it.
            if (Model.IsHaveSub)
            {
                return;
            }
            if (string.IsNullOrEmpty(FillInfoInputAcount.text))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(
                    ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip6)
                    );
                return;
            }
            if (string.IsNullOrEmpty(FillInfoInputName.text))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(
                    ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip7)
                    );
                return;
            }
            if (string.IsNullOrEmpty(FillInfoInputPhone.text))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(
                    ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip8)
                    );
                return;
            }

            if (FillInfoInputPhone.text.Length != 11)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(
                    ManagerMediator.TextDict.GetString(TextDictType.RedPacketCashTip9)
                    );
                return;
            }

            _alipayAccount = FillInfoInputAcount.text;
            Model.IsHaveSub = true;
            // The whole balance is requested, sent as an integer in hundredths: a balance of 12.5
            // is sent as 1250.
            RedPacketHandleMessage.SendRedPackDrawMsg((int)(Model.PlayerMoney * 100), _alipayAccount, FillInfoInputName.text, FillInfoInputPhone.text);
        }

        public void OpenCashRecord()
        {
            // Does nothing when there is no last record. Amounts are stored in hundredths and
            // divided by 100 for display. The ShenHe marker is shown while isShenHe is false.
            if (Model.LastCashRecord == null)
            {
                return;
            }
            GameObjectHelper.SetActiveSilent(RecordInfoPanelMask, true);
            ObjShowAnim(RecordInfoPanel.transform, true);
            RecordInfoID.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketRecordId, Model.LastCashRecord.cashID);
            RecordInfoDate.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketRecordDate, Model.LastCashRecord.cashDate);
            RecordInfoCash.text = ManagerMediator.TextDict.GetString(TextDictType.RedPacketRecordMoney, Model.LastCashRecord.cashNum / 100f);
            RecordInfoShenHe.SetActive(!Model.LastCashRecord.isShenHe);
        }

        public void OpenRedEvent()
        {
            // Repeat presses are ignored while IsClickOpen is set, unless more than 15000
            // ServerTime units have passed since the last accepted press. If the last press was at
            // 100000, a press at 110000 is ignored and one at 120000 goes through. An accepted
            // press notifies the listener every time, but runs OpenAction only once and then
            // clears it.
            if (ManagerMediator.SystemTimeManager.ServerTime - Model.LastClickRedOpenTime > 15000)
            {
                IsClickOpen = false;
            }
            if (IsClickOpen)
            {
                return;
            }
            IsClickOpen = true;
            Model.LastClickRedOpenTime = ManagerMediator.SystemTimeManager.ServerTime;
            if (Model.RedPacketListener != null)
            {
                Model.RedPacketListener.onOpen();
            }

            if (Model.OpenAction != null)
            {
                Model.OpenAction();
                Model.OpenAction = null;
            }
        }

        public void CloseRedEnvelope()
        {
            // Plays the close sound and closes whichever stage is visible. From the opened panel,
            // CloseHaveOpenAction takes precedence, and CloseRedEnvelopeAction runs only if
            // CloseHaveOpenAction is null. Whichever runs is cleared afterwards, and the UI closes
            // at once. From the waiting panel, the callback and the UI close wait for the shrink
            // tween, while SetCloseRedPacketNums runs immediately. RefreshState(true, false) runs
            // in every case.
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            if (OpenedPanel.activeSelf)
            {
                if (Model.CloseHaveOpenAction != null)
                {
                    Model.CloseHaveOpenAction();
                    Model.CloseHaveOpenAction = null;
                }
                else if (Model.CloseRedEnvelopeAction != null)
                {
                    Model.CloseRedEnvelopeAction();
                    Model.CloseRedEnvelopeAction = null;
                }

                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                Singleton<Tower.TowerModel>.Instance.CleanNative();
                Model.CheckRedPacket();
            }
            if (WaitOpenPanel.activeSelf)
            {
                AllSDKManager.CloseRedReport();
                ObjShowAnim(WaitOpenPanel.transform, false).OnComplete(() =>
                {
                    if (Model.CloseRedEnvelopeAction != null)
                    {
                        Model.CloseRedEnvelopeAction();
                        Model.CloseRedEnvelopeAction = null;
                    }

                    Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                });
                Model.SetCloseRedPacketNums();
            }
            Model.RefreshState(true, false);
        }

        public void WaitOpenEvent()
        {
            // Closes first, then runs the deferred callback once. OpenAction is also cleared, so a
            // later open press does not fire the old open callback.
            CloseRedEnvelope();

            Model.WaitOpenAction?.Invoke();
            Model.WaitOpenAction = null;
            Model.OpenAction = null;
        }

        public void OpenCashView()
        {
            // Closes this popup before asking for the MoneyMain UI to open.
            CloseRedEnvelope();
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.MoneyMain,
            });
        }
    }
}
