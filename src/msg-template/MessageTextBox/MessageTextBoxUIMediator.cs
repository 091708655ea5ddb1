/*
 * Mediator for the message text box. On register it hooks the view's click signal and maps the
 * Confirm trigger to the command's ConfirmAction followed by closing the box. On remove it unhooks
 * both.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public class MessageTextBoxUIMediator : UIBaseUIMediator
    {
	    [Inject]
	    public MessageTextBoxUIView View { get; set; }

        public override void OnRegister()
        {
	        View.OnClickSignal.AddListener(OnClick);
	        ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
	        {
	            {
		            View.Confirm, () =>
		            {
			            // When parameter 0 or its action is missing, the null-conditionals skip
			            // the call but the box still closes.
			            View.ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0)?.ConfirmAction?.Invoke();
			            UISignalManager.CloseUISignal.Dispatch(View.UIName);
		            }
	            },
	        };
	        base.OnRegister();
        }

        public override void OnRemove()
        {
	        base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
