/*
 * Drives one day button in the server-gift panel. Days up to the player's entered day are enabled
 * and can be selected, while later days show a locked sprite and a prompt when clicked.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using UDebug = UnityEngine.Debug;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Activity
{
    public class DayButtonElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public Image BtnStateImage;
        [AutoUIInject(true)]
        public EventTriggerListener dayBtn;
        [AutoUIInject("Text")]
        public LinkImageText dayText;
        [AutoUIInject("RedDot")]
        public Image RedDot;

        /// <summary>
        /// Fixed in Initialize. Refresh and the click handler both read it.
        /// </summary>
        private bool btnEnabled;
        public int index;

        public void Initialize(ServerGiftUIView serverGiftUIView, int index)
        {
            // The incoming index is 0-based. The stored index and the label are 1-based, so index
            // 0 shows day 1.
            this.index = index + 1;
            dayText.text = ManagerMediator.TextDict.GetString(TextDictType.DayEach, this.index);
            // A day is reachable once its number is no higher than playerEnteredDay. For example,
            // with entered day 3, days 1 to 3 are enabled.
            if (this.index <= serverGiftUIView.serverGiftState.playerEnteredDay)
            {
                RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Button_QianDao1);
                btnEnabled = true;
            }
            else
            {
                RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Button_QianDao3);
                btnEnabled = false;
            }
            
            dayBtn.OnClickDelegate = ((go, data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                if (!btnEnabled)
                {
                    // index here is the 0-based parameter captured by the lambda, so index + 1 is
                    // the same day number as the label.
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.DayOpenTitle, index + 1));
                    return;
                }
                // Selecting is handed to the view's SelectedDayButton, which decides how the other
                // buttons are redrawn.
                serverGiftUIView.SelectedDayButton = this;
            });
        }

        /// <summary>
        /// Only enabled buttons swap between the selected and normal sprites, so locked days keep
        /// their locked look.
        /// </summary>
        public void Refresh(bool shouldActive)
        {
            if (btnEnabled)
            {
                if(shouldActive)
                    RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Button_QianDao2);
                else
                    RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Button_QianDao1);
            }
        }

        public void SetRedDot(bool shouldShow)
        {
            GameObjectHelper.SetActiveSilent(RedDot.gameObject, shouldShow);
        }
    }
}
