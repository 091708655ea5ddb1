/*
 * Anti-addiction notice and its mediator. The view fills its text from the text dictionary in
 * InitAfterShow. The mediator maps the Confirm trigger to closing this view and then opening the
 * real-name authentication view, and OnRemove drops the click listener and the trigger map.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 防沉迷提示：确认后去实名认证
    /// </summary>
    public class AntiAddictionUIView : UIView
    {
        [AutoUIInject("Panel/Content")] public Text Content;
        [AutoUIInject("Panel/Confirm")] public EventTriggerListener Confirm;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Content.text = ManagerMediator.TextDict.GetString(TextDictType.AntiAddictionTip);
        }
    }

    public class AntiAddictionUIMediator : UIMediator
    {
        [Inject]
        public AntiAddictionUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.Confirm, () =>
                    {
                        // The close signal is dispatched before the open signal, so the notice is
                        // asked to close before the authentication view is requested.
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.RealNameAuthentication });
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Cleared so that the Confirm action is not kept after removal.
            ViewEventTriggerActions = null;
        }
    }
}
