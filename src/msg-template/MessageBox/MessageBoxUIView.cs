/*
 * Two-button message dialog that fills itself from the first show parameter, an
 * OpenMessageBoxCommand.CommandParam, once it is shown. AutoUIInject binds the text and button
 * fields by child path. The left button receives the cancel text and action, and the right button
 * receives the confirm text and action.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
	public class MessageBoxUIView : UIBaseUIView
	{
		[AutoUIInject("Panel/Title/Text")]
		public Text Title;
		[AutoUIInject("Panel/Content")]
		public Text Content;
		[AutoUIInject("Panel/LeftButton")]
		public EventTriggerListener LeftButton;
		[AutoUIInject("Panel/LeftButton/Text")]
		public Text LeftText;
		[AutoUIInject("Panel/RightButton")]
		public EventTriggerListener RightButton;
		[AutoUIInject("Panel/RightButton/Text")]
		public Text RightText;

		public Action LeftButtonClickAction;
		public Action RightButtonClickAction;

		protected override void InitAfterShow()
		{
			base.InitAfterShow();

			var openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);

			// Without a parameter the prefab's own texts stay, along with any actions stored by an
			// earlier show of this view.
			if (openParam == null)
			{
				return;
			}

			Title.text = openParam.TitleString;
			Content.text = openParam.ContentString1;
			LeftText.text = openParam.CancelString;
			RightText.text = openParam.ConfirmString;
			LeftButtonClickAction = openParam.CancelAction;
			RightButtonClickAction = openParam.ConfirmAction;
		}
	}
}
