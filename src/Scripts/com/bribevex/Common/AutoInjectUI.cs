/*
 * Base component for UI nodes whose marked fields are filled by AutoUIInjectFactory;
 * TouchAutoInjectUI gets or adds the component and runs injection once per instance, guarded by a
 * private flag, and subclasses override OnClick to receive clicks the factory routes to them.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Common
{
    /// <summary>
    /// 挂在界面节点上、字段由AutoUIInject自动注入的组件
    /// </summary>
    public class AutoInjectUI : MonoBehaviour, IAutoInjectUI
    {
        private bool _isInjected;

        public Transform Transform
        {
            get { return transform; }
        }

        public RectTransform RectTransform
        {
            // Null when the node has a plain Transform rather than a RectTransform.
            get { return transform as RectTransform; }
        }

        public virtual void OnClick(GameObject go, PointerEventData eventData)
        {
        }

        public static T TouchAutoInjectUI<T>(GameObject go) where T : AutoInjectUI
        {
            return (T)TouchAutoInjectUI(go, typeof(T));
        }

        /// <summary>
        /// 获取或添加组件，第一次时注入
        /// </summary>
        public static AutoInjectUI TouchAutoInjectUI(GameObject go, Type type)
        {
            AutoInjectUI ui = (AutoInjectUI)go.GetComponent(type);
            if (null == ui)
            {
                ui = (AutoInjectUI)go.AddComponent(type);
            }
            if (!ui._isInjected)
            {
                // The flag is set before injecting, so a nested lookup that reaches this same
                // component during injection does not inject it again.
                ui._isInjected = true;
                Singleton<AutoUIInjectFactory>.Instance.GetUIInject(ui);
            }
            return ui;
        }
    }
}
