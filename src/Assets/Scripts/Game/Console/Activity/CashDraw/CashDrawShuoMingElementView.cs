/*
 * Shows the explanation panel for the three quick cash-out tiers of the cash draw screen and runs
 * their daily sign-in. MoneyMainUIView calls Refresh with the selected tier (0, 1 or 2). Refresh
 * reads that tier's counter from the shared red packet sign data, picks the tip and button texts,
 * and caches two flags. The mediator routes the button tap to ShuoMingEvent, which depends on
 * those cached flags, so Refresh must run first. On a tap it opens the one-draw view for a fully
 * signed tier, prompts if today is already signed, or records a sign-in, saves and refreshes.
 */
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Activity;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.RedPacket;
using DG.Tweening;
using DataPacker;
using Color = UnityEngine.Color;

namespace com.bribevex.Context.Game.Activity
{
    public class CashDrawShuoMingElementView : UIElementView
    {
        [AutoUIInject("Money")] public Text ShuoMingMoney;
        [AutoUIInject("Tip")] public Text ShuoMingTip;
        [AutoUIInject("Button")] public EventTriggerListener ShuoMingButton;
        [AutoUIInject("Button/Text")] public Text ShuoMingButtonText;

        [AutoUIInject("Time")] public Text Time;
        [AutoUIInject("Times")] public Text Times;

        [AutoUIInject("Button/Hand")] public GameObject Hand;

        /// <summary>
        /// Tier being shown plus the two flags derived in Refresh; ShuoMingEvent acts on these
        /// cached values rather than rereading the sign data.
        /// </summary>
        private int _index;
        private bool _isSign;
        private bool _isSignAll;

        ActivityModel activityModel = Singleton<ActivityModel>.Instance;
        /// <summary>
        /// Captured once when the element is constructed; moneyLevels is indexed by the same tier
        /// index the view stores in ClickIndex.
        /// </summary>
        private PhoneChipLocalData baseData = Singleton<ActivityModel>.Instance.localActivityData.phoneChipLocalData;

        private MoneyMainUIView _view;

        public CashDrawShuoMingElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(MoneyMainUIView view, int clickIndex)
        {
            _view = view;
            _index = clickIndex;
            var data = Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData;
            // Days needed to complete a tier; the same constant applies to all three counters.
            var count = ActivityModel.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
            GameObjectHelper.SetActiveSilent(Times.gameObject, false);
            GameObjectHelper.SetActiveSilent(Time.gameObject, false);
            // The amount is looked up in moneyLevels at the tier index, so clickIndex must be
            // valid there; MoneyMainUIView only calls this for indices below 3.
            ShuoMingMoney.text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketOneYuanTiXian, baseData.moneyLevels[clickIndex]);
            // A single lastSignTime serves all three counters, so signing in on any tier makes
            // every tier read as signed today.
            _isSign = ManagerMediator.SystemTimeManager.IsToday(data.lastSignTime);
            // Each tier has its own counter (signCount, signCount1, signCount2). Once the counter
            // reaches count, the tip switches to the reward text; before that it shows progress,
            // for example 3 of count days. An index outside 0 to 2 leaves _isSignAll unchanged.
            switch (_index)
            {
                case 0:
                    _isSignAll = data.signCount >= count;
                    LanguageManager.SetText(ShuoMingTip, _isSignAll ? ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanLuckDes, 0, 1) : ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanSignInDes, count, data.signCount, count));
                    break;
                case 1:
                    _isSignAll = data.signCount1 >= count;
                    LanguageManager.SetText(ShuoMingTip, _isSignAll ? ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanLuckDes, 0, 1) : ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanSignInDes, count, data.signCount1, count));
                    break;
                case 2:
                    _isSignAll = data.signCount2 >= count;
                    LanguageManager.SetText(ShuoMingTip, _isSignAll ? ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanLuckDes, 0, 1) : ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanSignInDes, count, data.signCount2, count));
                    break;
            }

            // Label priority: fully signed beats signed today, which beats the plain daily sign-in
            // label.
            ShuoMingButtonText.text = ManagerMediator.TextDict.GetString(_isSignAll ? TextDictType.OpenWhetherReward : _isSign ? TextDictType.MyRedPacketSignToDaySmall : TextDictType.MyRedPacketDailySignIn);
        }

        /// <summary>
        /// Dispatches on the cached tier and flags. Example with count 7: the counter is at 6 and
        /// today is not yet signed. A tap raises it to 7, stamps the server time, saves and
        /// refreshes, so _isSignAll becomes true and the next tap opens the draw.
        /// </summary>
        public void ShuoMingEvent()
        {
            switch (_index)
            {
                case 0:
                    if (_isSignAll)
                    {
                        // A fully signed tier hands its amount to the one-draw view instead of
                        // signing again.
                        _view.OneDraw.Init(baseData.moneyLevels[_index]);
                        return;
                    }

                    if (_isSign)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketSIgnToday));
                        return;
                    }

                    // The increment and the timestamp are saved together before Refresh, which
                    // then recomputes both flags and all texts from the updated data.
                    Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount ++;
                    Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.lastSignTime = ManagerMediator.SystemTimeManager.ServerTime;
                    Singleton<ActivityModel>.Instance.SaveData();
                    // Uses the view's current ClickIndex, which equals _index when this panel was
                    // filled by MoneyMainUIView.RefreshShuoMing.
                    Refresh(_view, _view.ClickIndex);
                    break;
                case 1:
                    if (_isSignAll)
                    {
                        _view.OneDraw.Init(baseData.moneyLevels[_index]);
                        return;
                    }

                    if (_isSign)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketSIgnToday));
                        return;
                    }

                    Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount1 ++;
                    Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.lastSignTime = ManagerMediator.SystemTimeManager.ServerTime;
                    Singleton<ActivityModel>.Instance.SaveData();
                    Refresh(_view, _view.ClickIndex);
                    break;
                case 2:
                    if (_isSignAll)
                    {
                        _view.OneDraw.Init(baseData.moneyLevels[_index]);
                        return;
                    }

                    if (_isSign)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketSIgnToday));
                        return;
                    }

                    Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.signCount2 ++;
                    Singleton<ActivityModel>.Instance.localActivityData.redPacketSignData.lastSignTime = ManagerMediator.SystemTimeManager.ServerTime;
                    Singleton<ActivityModel>.Instance.SaveData();
                    Refresh(_view, _view.ClickIndex);
                    break;
            }
        }
    }
}
