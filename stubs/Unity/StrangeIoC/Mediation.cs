// Stand-in for StrangeIoC's mediation (the library is not available here): a view registered with a context is injected and gets its bound mediators, removed again when it goes.
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public interface IView
    {
        bool registeredWithContext { get; set; }

        bool autoRegisterWithContext { get; }
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour, IView
    {
        // the context the view is registered with
        internal IContext m_Context;

        public bool registeredWithContext { get; set; }

        public virtual bool autoRegisterWithContext
        {
            get { return true; }
        }

        protected virtual void Awake()
        {
            if (autoRegisterWithContext && !registeredWithContext)
            {
                BubbleToContext(false);
            }
        }

        protected virtual void Start()
        {
            if (autoRegisterWithContext && !registeredWithContext)
            {
                BubbleToContext(true);
            }
        }

        protected virtual void OnDestroy()
        {
            if (null != m_Context)
            {
                m_Context.RemoveView(this);
            }
        }

        // registers with the context of the nearest ContextView above, or on the last try with the first context
        private void BubbleToContext(bool finalTry)
        {
            for (Transform t = transform.parent; null != t; t = t.parent)
            {
                ContextView contextView = t.GetComponent<ContextView>();
                if (null != contextView && null != contextView.context)
                {
                    contextView.context.AddView(this);
                    return;
                }
            }
            if (finalTry)
            {
                if (null == Context.firstContext)
                {
                    // With no context found, this throws InvalidOperationException, where
                    // StrangeIoC throws its own MediationException.
                    throw new InvalidOperationException("A view was added with no context: " + name);
                }
                Context.firstContext.AddView(this);
            }
        }
    }

    public class Mediator : MonoBehaviour
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class MediationBinding
    {
        internal readonly List<Type> m_Mediators = new List<Type>();

        public MediationBinding To<T>() where T : Mediator
        {
            m_Mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder
    {
        private readonly CrossContextInjectionBinder m_InjectionBinder;
        private readonly Dictionary<Type, MediationBinding> m_Bindings = new Dictionary<Type, MediationBinding>();

        internal MediationBinder(CrossContextInjectionBinder injectionBinder)
        {
            m_InjectionBinder = injectionBinder;
        }

        public MediationBinding Bind<T>() where T : View
        {
            MediationBinding binding;
            if (!m_Bindings.TryGetValue(typeof(T), out binding))
            {
                binding = new MediationBinding();
                m_Bindings.Add(typeof(T), binding);
            }
            return binding;
        }

        // injects the view, then each mediator bound to its type is added, injected (the view by its type and base types) and registered
        internal void Mediate(View view)
        {
            m_InjectionBinder.Inject(view, null);
            MediationBinding binding;
            if (!m_Bindings.TryGetValue(view.GetType(), out binding))
            {
                return;
            }
            Dictionary<Type, object> values = new Dictionary<Type, object>();
            // The view is bound under its own type and each base type up to but not including View
            // for the mediator's injection, while StrangeIoC binds only the view's type and any
            // abstraction set with ToAbstraction.
            for (Type type = view.GetType(); type != typeof(View); type = type.BaseType)
            {
                values.Add(type, view);
            }
            foreach (Type type in binding.m_Mediators)
            {
                Mediator mediator = view.GetComponent(type) as Mediator;
                if (null == mediator)
                {
                    mediator = (Mediator)view.gameObject.AddComponent(type);
                }
                m_InjectionBinder.Inject(mediator, values);
                mediator.OnRegister();
            }
        }

        internal void Unmediate(View view)
        {
            MediationBinding binding;
            if (!m_Bindings.TryGetValue(view.GetType(), out binding))
            {
                return;
            }
            foreach (Type type in binding.m_Mediators)
            {
                Mediator mediator = view.GetComponent(type) as Mediator;
                if (null != mediator)
                {
                    mediator.OnRemove();
                }
            }
        }
    }
}
