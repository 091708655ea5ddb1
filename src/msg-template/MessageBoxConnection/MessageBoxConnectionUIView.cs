/*
 * View of a connection message box with a single confirm button over a blurred backdrop. The blur
 * is applied before the parameter check, so it appears even when no
 * OpenMessageBoxCommand.CommandParam was passed. The button text and the ConfirmAction wiring both
 * need that parameter.
 */
using TMPro;

using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
	public class MessageBoxConnectionUIView :UIBaseUIView
	{
        [AutoUIInject()]
        public Image Quit;

        [AutoUIInject("Panel/Confirm")]
		public EventTriggerListener Confirm;
        [AutoUIInject("Panel/Confirm/Text")]
		public Text ConfirmContent;

		protected override void InitAfterShow()
		{
			base.InitAfterShow();

			ImageHelper.SetBlurScreenShot(Quit, this.RectTransform);
			
			var openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);

			if (openParam == null)
			{
				return;
			}
			
			ConfirmContent.text = openParam.ConfirmString;
			
			Confirm.OnClickDelegate = (go, _) => { openParam.ConfirmAction(); };
		}
	}
}
