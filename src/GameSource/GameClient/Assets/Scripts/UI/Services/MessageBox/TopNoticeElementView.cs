/*
 * Exposes the icon, border, text and join-button widgets of a top-notice element as public fields
 * marked [AutoUIInject], for the AutoInjectUI base to bind and callers to set.
 */
using com.bribevex.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using Object = UnityEngine.Object;

namespace com.bribevex.Context.UI
{
	public class TopNoticeElementView : AutoInjectUI
	{
		[AutoUIInject] public Image img_icon;
		[AutoUIInject] public Image img_border;
		[AutoUIInject] public Image img_zhenYing;
		[AutoUIInject] public Text txt_name;
		[AutoUIInject] public Text txt_vip;
		[AutoUIInject] public Text txt_content;
		[AutoUIInject] public EventTriggerListener JionButton;


		public void InitUiInfo(string conent)
		{

		}
	}
}
