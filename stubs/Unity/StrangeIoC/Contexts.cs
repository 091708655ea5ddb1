// Stand-in for StrangeIoC's contexts (the library is not available here): a context made on its view starts at once (core binders, CONTEXT_VIEW, MapBindings); contexts share cross-context bindings through the first one.
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public interface IContext
    {
        IContext Start();

        IContext AddView(object view);

        IContext RemoveView(object view);

        object GetContextView();
    }
}

namespace strange.extensions.context.impl
{
    public abstract class Context : IContext
    {
        // the first context made, while its view lives; the later ones join it
        public static Context firstContext;

        private bool m_Started;

        protected Context(object view)
        {
            UnityEngine.Object firstView = null == firstContext ? null : firstContext.contextView as UnityEngine.Object;
            if (firstView == null)
            {
                firstContext = this;
            }
            else
            {
                firstContext.AddContext(this);
            }
            contextView = view;
            IContextView holder = view as IContextView;
            if (null != holder)
            {
                holder.Context = this;
            }
            Start();
        }

        public object contextView { get; private set; }

        public virtual IContext Start()
        {
            if (!m_Started)
            {
                m_Started = true;
                AddCoreComponents();
                MapBindings();
            }
            return this;
        }

        protected virtual void AddCoreComponents()
        {
        }

        protected virtual void MapBindings()
        {
        }

        public virtual IContext AddContext(IContext context)
        {
            return this;
        }

        public virtual void OnRemove()
        {
            if (firstContext == this)
            {
                firstContext = null;
            }
        }

        public object GetContextView()
        {
            return contextView;
        }

        public abstract IContext AddView(object view);

        public abstract IContext RemoveView(object view);
    }

    public abstract class CrossContext : Context
    {
        internal readonly CrossContextInjectionBinder m_InjectionBinder = new CrossContextInjectionBinder();

        protected CrossContext(object view) : base(view)
        {
        }

        public IInjectionBinder InjectionBinder
        {
            get { return m_InjectionBinder; }
        }

        // the first context makes the shared binder; AddContext hands it to the others
        protected override void AddCoreComponents()
        {
            if (null == m_InjectionBinder.CrossContextBinder)
            {
                m_InjectionBinder.CrossContextBinder = new CrossContextInjectionBinder();
            }
        }

        public override IContext AddContext(IContext context)
        {
            CrossContext child = context as CrossContext;
            if (null != child)
            {
                child.m_InjectionBinder.CrossContextBinder = m_InjectionBinder.CrossContextBinder;
            }
            return this;
        }
    }

    public class MVCSContext : CrossContext
    {
        public MVCSContext(MonoBehaviour view) : base(view)
        {
        }

        public SignalCommandBinder CommandBinder { get; private set; }

        public MediationBinder MediationBinder { get; private set; }

        protected override void AddCoreComponents()
        {
            base.AddCoreComponents();
            CommandBinder = new SignalCommandBinder(m_InjectionBinder);
            MediationBinder = new MediationBinder(m_InjectionBinder);
            InjectionBinder.Bind<IInjectionBinder>().ToValue(InjectionBinder);
            // The binders are bound here under their concrete types, SignalCommandBinder and
            // MediationBinder, while StrangeIoC's MVCSContext binds its binders under the
            // ICommandBinder and IMediationBinder interfaces.
            InjectionBinder.Bind<SignalCommandBinder>().ToValue(CommandBinder);
            InjectionBinder.Bind<MediationBinder>().ToValue(MediationBinder);
            InjectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
            InjectionBinder.Bind<GameObject>().ToValue(((MonoBehaviour)contextView).gameObject).ToName(ContextKeys.CONTEXT_VIEW);
        }

        // a view is registered with one context at a time: injected, then mediated
        public override IContext AddView(object view)
        {
            View registering = view as View;
            if (null != registering && null == registering.m_Context)
            {
                registering.m_Context = this;
                registering.registeredWithContext = true;
                MediationBinder.Mediate(registering);
            }
            return this;
        }

        public override IContext RemoveView(object view)
        {
            View removing = view as View;
            if (null != removing && removing.m_Context == this)
            {
                removing.m_Context = null;
                removing.registeredWithContext = false;
                MediationBinder.Unmediate(removing);
            }
            return this;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            CommandBinder.OnRemove();
        }
    }

    public class ContextView : MonoBehaviour, IContextView
    {
        public IContext context { get; set; }

        IContext IContextView.Context
        {
            get { return context; }
            set { context = value; }
        }

        public bool registeredWithContext { get; set; }

        public bool autoRegisterWithContext
        {
            get { return false; }
        }

        // the context goes with its view
        protected virtual void OnDestroy()
        {
            Context removed = context as Context;
            if (null != removed)
            {
                removed.OnRemove();
            }
        }
    }
}
