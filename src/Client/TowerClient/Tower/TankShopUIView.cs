/*
 * Tank shop popup. It fills the ShopScrollView on show, fills it again whenever a row calls
 * RefreshView after a purchase, and closes with a shrink animation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class TankShopUIView : TowerBaseUIView
    {
        [AutoUIInject("ContentPanel/TopPanel/CloseBtn")]
        public EventTriggerListener CloseBtn;
        [AutoUIInject("ContentPanel")]
        public Transform Content;
        [AutoUIInject("ContentPanel/ListPanel/ShopScrollView")]
        public ShopScrollView shopScrollView;
        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            // The panel pops in from scale 0 to 1.2 over 0.3 seconds only once the guide group
            // index is past 4. Before that it appears without the tween.
            if (Singleton<GuideManager>.Instance.curGroupIndex > 4)
            {
                Content.localScale = Vector3.zero;
                Content.DOScale(1.2f, 0.3f);
            }

            Init();
        }

        private void Init()
        {
            RefreshView();
        }

        public void RefreshView()
        {
            shopScrollView.Refresh(this, Model.TankDataList);
        }

        public void CloseEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            // The close signal is sent in OnComplete, so the popup stays open until the 0.3-second
            // shrink finishes.
            Content.DOScale(0f, 0.3f).OnComplete(() =>
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            });
        }

        protected override void OnHide()
        {
            base.OnHide();
        }
    }
}
