/*
 * ContextView base that gives each root type its own static Instance. Assigning Context registers
 * this object as that instance. OnDestroy clears the instance only while it still points here, so
 * a newer root is not unset when an older one is destroyed.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// 上下文的根节点：持有上下文，可通过静态Instance获取
    /// </summary>
    public class ContextRoot<TRoot, TContext> : ContextView
        where TRoot : ContextRoot<TRoot, TContext>
        where TContext : class, IContext
    {
        protected static TRoot s_Instance;

        public static TRoot Instance
        {
            get { return s_Instance; }
        }

        public TContext Context
        {
            get { return context as TContext; }
            set
            {
                // The instance is set when a context is assigned, not on Awake, so Instance stays
                // null until then.
                s_Instance = (TRoot)this;
                context = value;
            }
        }

        protected override void OnDestroy()
        {
            if (s_Instance == this)
            {
                s_Instance = null;
            }
            base.OnDestroy();
        }
    }
}
