/*
 * Shell loading screen with a tip text and a progress slider whose child label shows the
 * percentage. Show and Hide toggle the whole object, ShowProgress reactivates the slider, and
 * HideProgress hides it.
 */
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.shell
{
    /// <summary>
    /// 壳加载界面：提示文字和进度条
    /// </summary>
    public class ShellLoadingUiView : AutoInjectUI
    {
        [AutoUIInject("Tip")]
        public Text Tip;

        [AutoUIInject("Progress")]
        public Slider Progress;

        [AutoUIInject("Progress/Text")]
        public Text ProgressText;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void ShowTip(ShellTextDictType type)
        {
            Tip.text = UIManager.GetText(type);
        }

        public void ShowProgress(float progress, ShellTextDictType type, params object[] args)
        {
            Progress.gameObject.SetActive(true);
            Progress.value = progress;
            // Rounded to a whole percent: progress 0.456 shows 46%.
            ProgressText.text = Mathf.RoundToInt(progress * 100) + "%";
            // The args fill the text's placeholders, and a type with no text gives an empty tip.
            Tip.text = UIManager.GetText(type, args);
        }

        public void HideProgress()
        {
            Progress.gameObject.SetActive(false);
        }
    }
}
