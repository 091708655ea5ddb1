/*
 * Mediator for the basic message box. It subscribes the shared OnClick handler to the view's click
 * signal. It maps the left and right buttons to the view's optional click actions, each followed
 * by a close request for this UI. The map is set before base.OnRegister runs.
 */
using System;
using System.Collections.Generic;
using TMPro;

using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI 
{
    public class MessageBoxUIMediator : UIBaseUIMediator
    {
	    [Inject]
	    public MessageBoxUIView View { get; set; }

        public override void OnRegister()
        {
	        View.OnClickSignal.AddListener(OnClick);
	        ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
	        {
	            {
		            View.LeftButton, () => 
	                {
	                	// The caller's action runs before the close is dispatched, and a null
	                	// action is skipped.
	                	View.LeftButtonClickAction?.Invoke();
	                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
	                }
	            },
	            {
		            View.RightButton, () =>
	                {
		                View.RightButtonClickAction?.Invoke();
		                UISignalManager.CloseUISignal.Dispatch(View.UIName);
	                }
	            },
	        };
	        base.OnRegister();
        }
        
        public override void OnRemove()
        {
	        // Base cleanup runs first, then the signal listener is removed and the button map is
	        // cleared.
	        base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
