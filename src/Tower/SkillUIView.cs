/*
 * Offers a timed speed boost paid for by watching a video or by spending coins. The coin price is
 * computed each time the panel shows. Both paths end in AddSpeed, which writes the rate, hold time
 * and cooldown into the shared TowerModel that tower views read, then shrinks and closes the
 * panel. A native ad is shown on show and cleaned on hide.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Tower
{
    public class SkillUIView : TowerBaseUIView
    {
        [AutoUIInject("Panel")]
        public Transform panel;
        [AutoUIInject("Panel/btnAudio")]
        public EventTriggerListener btnAudio;
        [AutoUIInject("Panel/btnCoin")]
        public EventTriggerListener btnCoin;
        [AutoUIInject("Panel/txCoinNum")]
        public LinkImageText txCoinNum;
        [AutoUIInject("Panel/btnClose")]
        public EventTriggerListener btnClose;

        private GameConstantsConfig Config => ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;
        double needCoin;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The price scales with the current top base reward: a reward of 1000 times a ratio of
            // 5 gives 5000 coins. It stays fixed until the panel is shown again.
            needCoin = Singleton<TowerModel>.Instance.CrtTopBaseReward * Config.JIASU_COIN_RATIO;
            txCoinNum.text = StringUtils.ToLargeNum(needCoin);
            Model.ShowNative(200);
        }

        public void AudioEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Only ShowVideoSuccess is passed as a callback, so the boost applies only after the
            // video reports success.
            IdiomSDKManager.ShowVideo(ShowVideoSuccess, null, "rewardSuccess", "skill");
        }

        public void CoinEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Without enough coins the MoreGold panel opens and this panel closes, with no charge
            // and no speed change.
            if (Singleton<TowerModel>.Instance.playerInfo.Coin < needCoin)
            {
                Singleton<Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.MoreGold
                });
                Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.Skill);
                return;
            }
            SignalManager.ViewSignalManager.ChangeCoinSignal.Dispatch(-needCoin);
            AddSpeed(Config.JIASU_COIN);
        }

        public void CloseEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            panel.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
            {
                Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.Skill);
            });
        }

        public void ShowVideoSuccess()
        {
            AddSpeed(Config.JIASU_VIDEO);
        }

        public void AddSpeed(float rate)
        {
            Singleton<TowerModel>.Instance.speedRate = rate;
            // Config times are in milliseconds and stored as seconds, so 30000 becomes 30.
            Singleton<TowerModel>.Instance.skillHoldTime = Config.JIASU_TIME / 1000f;
            Singleton<TowerModel>.Instance.skillCdTime = Config.JIASU_CD / 1000f;
            // The panel closes only after the 0.2 second shrink tween completes.
            panel.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
            {
                Singleton<Context.UI.UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.Skill);
            });
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.CleanNative();
        }
    }
}
