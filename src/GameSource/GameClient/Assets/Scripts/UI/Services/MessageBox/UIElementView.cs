using com.bribevex.Common;
using Cysharp.Threading.Tasks;
using Sirenix.Utilities;
using Toptal.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using dtmm2.Game;
using Object = UnityEngine.Object;
using com.bribevex.Table;
using RSG;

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
