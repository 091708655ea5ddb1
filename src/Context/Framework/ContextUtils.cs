/*
 * Creates context root objects and keeps the model singletons that TickModel drives. StartContext
 * makes a GameObject named after T, either kept across scene loads or placed under the given
 * parent. It registers the model once, then adds T. TickModel passes the time step to every
 * registered model in the order they were added.
 */
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context
{
    /// <summary>
    /// 启动上下文：在根节点上挂上下文根组件，登记其数据模型
    /// </summary>
    public static class ContextUtils
    {
        public static readonly List<IModelSingleton> AllModelSingletons = new List<IModelSingleton>();

        /// <summary>
        /// 界面类型 => 绑定它的上下文（界面在画布下，不在上下文根节点下）
        /// </summary>
        public static readonly Dictionary<Type, IContext> UIViewContexts = new Dictionary<Type, IContext>();

        public static T StartContext<T>() where T : Component
        {
            return StartContext<T>(null, null);
        }

        public static T StartContext<T>(Transform parent, IModelSingleton model) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            if (null == parent)
            {
                // With no parent, the root object outlives scene loads.
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            else
            {
                go.transform.SetParent(parent, false);
            }
            // The Contains check keeps duplicates out, so no model is ticked twice in one
            // TickModel call.
            if (null != model && !AllModelSingletons.Contains(model))
            {
                AllModelSingletons.Add(model);
            }
            return go.AddComponent<T>();
        }

        public static void TickModel(float deltaTimeInSecond)
        {
            foreach (IModelSingleton model in AllModelSingletons)
            {
                model.Tick(deltaTimeInSecond);
            }
        }
    }
}
