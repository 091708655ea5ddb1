/*
 * Main-screen strip that shows one activity tip at a time. Reset fills the icon and texts, shows
 * the strip and schedules Hide after ShowTime seconds in a task group named after the class. A
 * click on the go button hides the strip and opens the matching activity UI.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 主界面活动提示条：图标、说明、前往按钮；点按钮打开活动，过几秒自动收起
    /// </summary>
    public class ActivityTip : AutoInjectUI
    {
        private const float ShowTime = 5f;

        [AutoUIInject("Icon")]
        public Image Icon;

        [AutoUIInject("DetailText")]
        public Text DetailText;

        [AutoUIInject("GoButton")]
        public EventTriggerListener GoButton;

        [AutoUIInject("GoButton/Text")]
        public Text GoButtonText;

        private ActivityTipInfo _tipInfo;

        public void Reset(ActivityTipInfo tipInfo)
        {
            _tipInfo = tipInfo;
            Icon.SetSprite(tipInfo.iconId);
            DetailText.text = tipInfo.detailText;
            GoButtonText.text = tipInfo.btnText;
            GameObjectHelper.SetActiveSilent(gameObject, true);
            // Stopping the group first cancels a hide still pending from an earlier tip, so each
            // new tip stays the full 5 seconds.
            ManagerMediator.TaskQueueManager.StopGroup(GetType().Name);
            ManagerMediator.TaskQueueManager.DelayAction(Hide, ShowTime, GetType().Name);
        }

        public override void OnClick(GameObject go, PointerEventData eventData)
        {
            // Ignores clicks before any Reset and clicks on children other than the go button.
            if (null == _tipInfo || go != GoButton.gameObject)
            {
                return;
            }
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // ServerGift opens the ServerGift UI and NewerAward opens NewerAwardMain; any other
            // type opens ChipMain.
            UIDefine.Name uiName = _tipInfo.type == ActivityType.ServerGift ? UIDefine.Name.ServerGift
                : _tipInfo.type == ActivityType.NewerAward ? UIDefine.Name.NewerAwardMain : UIDefine.Name.ChipMain;
            Hide();
            System.Action open = () => Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = uiName });
            // 新手奖励先取服务器的最新进度再打开
            if (UIDefine.Name.NewerAwardMain == uiName)
            {
                MessageManager.Instance.SendNewerAwardInitMsg(open);
                return;
            }
            open();
        }

        private void Hide()
        {
            // Also cancels the scheduled hide when the strip is closed by a click first.
            ManagerMediator.TaskQueueManager.StopGroup(GetType().Name);
            GameObjectHelper.SetActiveSilent(gameObject, false);
        }
    }
}
