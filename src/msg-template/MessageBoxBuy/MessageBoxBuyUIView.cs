/*
 * View of the purchase confirmation box. When shown with an OpenMessageBoxCommand.CommandParam as
 * the first parameter, it wires the right button to ConfirmAction and the left button to
 * CancelAction. It then fills the title and the first cost line. Finally it covers the Quit
 * object's Image with a blurred screenshot sized to the canvas.
 */
using TMPro;

using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    public class MessageBoxBuyUIView :UIBaseUIView
    {
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;

        [AutoUIInject("Panel/LeftButton")]
        public EventTriggerListener LeftButton;
        [AutoUIInject("Panel/RightButton")]
        public EventTriggerListener RightButton;

        [AutoUIInject("Panel/Title/Text")]
        public LinkImageText Title;

        [AutoUIInject("Panel/CostValue/CurrencyIcon/SureCost1")]
        public LinkImageText SureCost1;
        [AutoUIInject("Panel/CostValue/CurrencyIcon")] 
        public Image CurrencyIcon;
        [AutoUIInject("Panel/CostValue")]
        public LinkImageText CostValue;
        [AutoUIInject("Panel/CostValue/SureCost2")]
        public LinkImageText SureCost2;

        [AutoUIInject("Panel/WarningTipText")] 
        public LinkImageText WarningTipText;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();

            var openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);

            if (openParam == null)
            {
                return;
            }

            // Unlike the other boxes, confirm sits on the right button and cancel on the left.
            RightButton.OnClickDelegate = (go, _) => { openParam.ConfirmAction(); };
            LeftButton.OnClickDelegate = (go, _) => { openParam.CancelAction(); };

            Title.text = openParam.TitleString;
            SureCost1.text = openParam.ContentString1;
            // Runs only when a parameter was found, because the early return above skips it.
            // ContentString1 goes into the cost line rather than a content text.
            ImageHelper.SetBlurScreenShot(Quit.GetComponent<Image>(), Canvas.GetComponent<RectTransform>());
        }
	}
}
