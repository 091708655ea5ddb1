/*
 * View base that opts out of StrangeIoC's automatic context registration. In Start, it registers
 * itself with the context mapped to its type in ContextUtils.UIViewContexts.
 */
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面基类：界面在画布下而不在上下文根节点下，
    /// 所以在Start中向绑定该界面类型（BindUIView）的上下文注册，此时ShowParams已设置
    /// </summary>
    public class UIViewBase : View
    {
        public override bool autoRegisterWithContext
        {
            get { return false; }
        }

        protected override void Start()
        {
            // A view that is already registered is not added again.
            if (registeredWithContext)
            {
                return;
            }
            // Walks from the concrete type up toward UIViewBase, so a subclass of a bound view
            // uses its nearest bound ancestor's context; the first match wins.
            for (System.Type type = GetType(); null != type && type != typeof(UIViewBase); type = type.BaseType)
            {
                IContext context;
                if (ContextUtils.UIViewContexts.TryGetValue(type, out context))
                {
                    context.AddView(this);
                    return;
                }
            }
            // Reached only when no type in the chain has a context; the view then stays
            // unregistered.
            Common.LogManager.LogError("no context binds ", GetType().Name);
        }
    }
}
