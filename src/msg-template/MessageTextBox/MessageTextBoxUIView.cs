/*
 * Single-button text dialog that reads the same OpenMessageBoxCommand.CommandParam as the
 * two-button box. It copies only the title and the first content string, and does so after the
 * view is shown.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
	public class MessageTextBoxUIView : UIBaseUIView
	{
		[AutoUIInject("Panel/Title/Text")]
		public Text Title;
		[AutoUIInject("Panel/Content")]
		public Text Content;
		[AutoUIInject("Panel/Confirm")]
		public EventTriggerListener Confirm;

		protected override void InitAfterShow()
		{
			base.InitAfterShow();

			var openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);

			if (openParam == null)
			{
				// Without a parameter the texts set in the prefab stay as they are.
				return;
			}

			Title.text = openParam.TitleString;
			Content.text = openParam.ContentString1;
		}
	}
}
