/*
 * Routes a UI click to its handler: OnClick first looks the listener up in the one-to-one map, and
 * only if it is absent scans the grouped arrays, passing the listener's position within its array.
 * Either map may be null, and that case is skipped.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// 界面中介：把界面上的点击按监听器分发到对应的处理
    /// </summary>
    public abstract class UIMediator : Mediator
    {
        /// <summary>
        /// Each listener maps to its own parameterless handler.
        /// </summary>
        public Dictionary<EventTriggerListener, Action> ViewEventTriggerActions;

        /// <summary>
        /// 一组监听器共用一个处理，参数为点击的序号
        /// </summary>
        public Dictionary<EventTriggerListener[], Action<int>> ArrayViewEventTriggerActions;

        public UISignalManager UISignalManager
        {
            // All mediators share this one instance.
            get { return Singleton<UISignalManager>.Instance; }
        }

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        public void OnClick(EventTriggerListener listener)
        {
            if (null == listener)
            {
                return;
            }
            Action action;
            // A listener found here never reaches the grouped arrays, even if it also appears in
            // one.
            if (null != ViewEventTriggerActions && ViewEventTriggerActions.TryGetValue(listener, out action))
            {
                // A stored null action still counts as a match and ends the search.
                action?.Invoke();
                return;
            }
            if (null == ArrayViewEventTriggerActions)
            {
                return;
            }
            foreach (KeyValuePair<EventTriggerListener[], Action<int>> kv in ArrayViewEventTriggerActions)
            {
                // If the listener is the third element of an array, the index passed to that
                // array's handler is 2. The first array found to contain it wins.
                int index = Array.IndexOf(kv.Key, listener);
                if (index >= 0)
                {
                    kv.Value(index);
                    return;
                }
            }
        }
    }
}
