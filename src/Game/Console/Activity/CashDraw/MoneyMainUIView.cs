/*
 * Main cash draw screen, with a row of quick tiers (indices 0 to 2) and a list of normal amounts
 * (indices 3 and up), each priced from baseData.moneyLevels by its index. ClickIndex holds the
 * selection. Tapping a tile changes it and calls Refresh, which re-inits every tile and then the
 * ShuoMing sign-in panel. The cash-out button reads ClickIndex: quick tiers only show prompts
 * about sign-in progress, while normal amounts open the red packet tip panel. RefreshMoney updates
 * the balance label separately.
 */
using DG.Tweening;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Activity;
using com.bribevex.Context.Game;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.RedPacket;
using DataPacker;
using Color = UnityEngine.Color;
using Transform = UnityEngine.Transform;
namespace com.bribevex.Context.Game.Activity
{
    public class MoneyMainUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel/Back")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/CurMoney/Money")] public Text YuE;
        [AutoUIInject("Panel/CurMoney/TiXian")] public EventTriggerListener TiXianJiLu;
        [AutoUIInject("Panel/TiXianPanel")] public RectTransform TiXianPanel;
        [AutoUIInject("Panel/TiXianPanel/TiXianBtn")] public EventTriggerListener TiXianBtn;
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)] public CashDrawElementView[] Moneys;
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)] public EventTriggerListener[] SelectMoney;
        [AutoUIInject("Panel/KuaiSu")] public RectTransform KuaiSu;
        [AutoUIInject("Panel/KuaiSu/JinE")] public CashDrawElementView KuaiSuJinE;
        [AutoUIInject("Panel/KuaiSu/JinE1")] public CashDrawElementView KuaiSuJinE1;
        [AutoUIInject("Panel/KuaiSu/JinE2")] public CashDrawElementView KuaiSuJinE2;
        [AutoUIInject("Panel/ShuoMing")] public CashDrawShuoMingElementView ShuoMing;
        [AutoUIInject("OneDraw")] public OneDrawElementView OneDraw;
        
        /// <summary>
        /// Selected tier index, 0 for a new instance, so the first quick tier is selected on first
        /// show; 0 to 2 are quick tiers and 3 and up map to Moneys.
        /// </summary>
        public int ClickIndex;
        public PhoneChipLocalData baseData = Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The one-draw overlay starts hidden; the ShuoMing panel opens it for fully signed
            // tiers.
            GameObjectHelper.SetActiveSilent(OneDraw.Transform.gameObject, false);
            Refresh();
            RefreshMoney(Singleton<ActivityModel>.Instance.gameDetailData.RedpacketMoney);
        }

        public void RefreshShuoMing()
        {
            // The sign-in panel exists only for quick tiers. While it is shown, the cash-out panel
            // sits at y -646; otherwise it moves up to KuaiSu's bottom edge, so KuaiSu at y -200
            // with height 300 gives -500.
            GameObjectHelper.SetActiveSilent(ShuoMing.Transform.gameObject, ClickIndex < 3);
            TiXianPanel.anchoredPosition = new Vector2(0, ClickIndex < 3 ? -646 : KuaiSu.anchoredPosition.y - KuaiSu.rect.height);
            if (ClickIndex > 2)
            {
                return;
            }
            ShuoMing.Refresh(this, ClickIndex);
        }

        public void Refresh()
        {
            KuaiSuJinE.Init(this, ClickIndex == 0, 0);
            KuaiSuJinE1.Init(this, ClickIndex == 1, 1);
            KuaiSuJinE2.Init(this, ClickIndex == 2, 2);
            // Normal amounts start at index 3: Moneys[0] gets index 3, Moneys[1] gets index 4, and
            // so on into moneyLevels.
            for (int i = 1; i <= Moneys.Length; i++)
            {
                Moneys[i - 1].Init(this, (i + 2) == ClickIndex, i + 2);
            }
            // Runs after the tile inits so that ShuoMing reads the newly chosen ClickIndex.
            RefreshShuoMing();
        }
        
        public void RefreshMoney(float money)
        {
            YuE.text = ManagerMediator.TextDict.GetString(TextDictType.CurMoney, money);
        }

        public void CashDrawEvent()
        {
            // Quick tiers never cash out here: a fully signed tier reports the chance for its
            // amount, and an unfinished tier states the required number of days.
            switch (ClickIndex)
            {
                case 0:
                    var count = ActivityModel.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
                    if (Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount >= count)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketMeiTiXianOpportunity, baseData.moneyLevels[0]));
                        return;
                    }
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketQianDaoDemand, count));
                    break;
                case 1:
                    var count1 = ActivityModel.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
                    if (Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount1 >= count1)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketMeiTiXianOpportunity, baseData.moneyLevels[1]));
                        return;
                    }
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketQianDaoDemand, count1));
                    break;
                case 2:
                    var count2 = ActivityModel.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
                    if (Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount2 >= count2)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketMeiTiXianOpportunity, baseData.moneyLevels[2]));
                        return;
                    }
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketQianDaoDemand, count2));
                    break;
                // Any index from 3 up passes its moneyLevels amount to the red packet tip panel.
                default:
                    // 正常提现
                    Singleton<RedPacketModel>.Instance.OpenRedPacketUIView(OpenRedPacketPanelType.TipPanel, baseData.moneyLevels[ClickIndex]);
                    break;
            }
        }

        /// <summary>
        /// One selectable amount tile, used for both the quick tiers and the normal amounts; its
        /// own Button changes the view's selection.
        /// </summary>
        public class CashDrawElementView : AutoInjectUI
        {
            [AutoUIInject(true)] public EventTriggerListener Button;
            [AutoUIInject("Select")] public GameObject Select;
            [AutoUIInject("TiXianJinE")] public Text JinE;
            [AutoUIInject("XinRen")] public GameObject XinRen;
            [AutoUIInject("Unlock")] public GameObject Unlock;
            [AutoUIInject("TiXianJinEUnLock")] public GameObject UnlockText;
            private int _index;

            /// <summary>
            /// Called again on every view Refresh, and the click delegate is assigned rather than
            /// added, so each call replaces the previous handler.
            /// </summary>
            public void Init(MoneyMainUIView view, bool isSelect, int index)
            {
                _index = index;
                RefreshBtnState();
                GameObjectHelper.SetActiveSilent(Select, isSelect);
                // The XinRen marker appears only on the first normal amount, index 3.
                GameObjectHelper.SetActiveSilent(XinRen, index == 3);
                JinE.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, view.baseData.moneyLevels[index]);
                JinE.color = isSelect ? Color.white : StringUtils.ColorOrg;
                Button.OnClickDelegate = (_, __) =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

                    // Tapping the tile that is already selected only plays the sound.
                    if (view.ClickIndex == _index)
                    {
                        return;
                    }

                    // Tier 1 stays locked until tier 0's counter signCount reaches 10, and tier 2
                    // until tier 1's counter signCount1 reaches 10. A tap on a locked tier shows a
                    // prompt and keeps the current selection.
                    if (_index == 1 && Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount < 10)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.TiXianTip, 10));
                        return;
                    }

                    if (_index == 2 && Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount1 < 10)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.TiXianTip, 20));
                        return;
                    }
                        
                    // Refresh re-inits all tiles, so the old selection loses its highlight and the
                    // new one gains it.
                    view.ClickIndex = _index;
                    view.Refresh();
                };
            }

            /// <summary>
            /// Lock overlay state: the lock objects are hidden first, then shown with the amount
            /// hidden for tier 1 or 2 while its gating counter is below 10. Other indices leave the
            /// amount's visibility as it is.
            /// </summary>
            private void RefreshBtnState()
            {
                GameObjectHelper.SetActiveSilent(Unlock, false);
                GameObjectHelper.SetActiveSilent(UnlockText, false);
                if (_index == 1)
                {
                    if (Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount < 10 )
                    {
                        GameObjectHelper.SetActiveSilent(JinE.gameObject, false);
                        GameObjectHelper.SetActiveSilent(Unlock, true);
                        GameObjectHelper.SetActiveSilent(UnlockText, true);
                    }
                    else
                    {
                        GameObjectHelper.SetActiveSilent(JinE.gameObject, true);
                    }
                }
                if (_index == 2)
                {
                    if (Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount1 < 10)
                    {
                        GameObjectHelper.SetActiveSilent(JinE.gameObject, false);
                        GameObjectHelper.SetActiveSilent(Unlock, true);
                        GameObjectHelper.SetActiveSilent(UnlockText, true);
                    }
                    else
                    {
                        GameObjectHelper.SetActiveSilent(JinE.gameObject, true);
                    }
                }
            }
        }
    }
}
