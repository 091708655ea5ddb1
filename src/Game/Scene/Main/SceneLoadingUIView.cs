/*
 * Shows scene-loading progress on a slider that reads the task queue in the shared scene model
 * every frame. The progress value is static, so it carries over between view instances. Showing
 * the view resets it to zero unless the model asks to keep it. The slider is hidden when the app
 * config reports the next version.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Scene
{
    public class SceneLoadingUIView : SceneBaseUIView
    {
        private static float _percent;

        [AutoUIInject]
        public Slider Slider;

        [AutoUIInject("Bg/BackgroundLeft")]
        public Image BackgroundLeft;

        [AutoUIInject("Bg/BackgroundRight")]
        public Image BackgroundRight;

        [AutoUIInject]
        public Text Tip;

        /// <summary>
        /// 自身初始化后——只在初始化时调用一次
        /// 自身初始化后和缩放结束后回调，同时打开和刷新时也会调用
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Refresh(Singleton<SceneModel>.Instance.NextIsNotResetScrollValue);
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                Slider.gameObject.SetActiveSilent(false);
            }
        }

        /// <summary>
        /// 自身初始化后——只在初始化时调用一次
        /// 自身初始化后和缩放结束后回调，同时打开和刷新时也会调用
        /// </summary>
        protected override void AfterInitAfterShow()
        {
        }

        protected override void UpdateView(float deltaTimeInSecond)
        {
            if (Singleton<SceneModel>.Instance.LoadSceneTaskQueue == null)
            {
                return;
            }

            // Taking the maximum keeps the bar from moving backwards if the queue reports a lower
            // percent than before.
            _percent = Math.Max(_percent, Singleton<SceneModel>.Instance.LoadSceneTaskQueue.ProcessedPercent);
            UpdateProgress(_percent);
        }

        private void UpdateProgress(float percent)
        {
            // Truncates to a whole percent and caps it at 100. For example, 0.987 becomes 98 and
            // then 0.98, and 1.2 becomes 1.0.
            Slider.value = Math.Min((long)(percent * 100), 100) * 0.01f;
        }

        public void Refresh(bool nextIsNotResetScrollValue)
        {
            if (!nextIsNotResetScrollValue)
            {
                _percent = 0;
            }
            UpdateProgress(_percent);
        }
    }
}
