// Stand-in for StrangeIoC's signals (the library is not available here): listeners, once-listeners, then the base listeners (the command binder's) on Dispatch.
using System;
using System.Collections.Generic;
using strange.extensions.signal.api;

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        void AddListener(Action<IBaseSignal, object[]> callback);

        void RemoveListener(Action<IBaseSignal, object[]> callback);

        // the types of the values the signal dispatches, in order
        List<Type> GetTypes();
    }
}

namespace strange.extensions.signal.impl
{
    public class BaseSignal : IBaseSignal
    {
        private readonly Type[] m_Types;
        private Delegate m_Listeners;
        private Delegate m_OnceListeners;
        private Action<IBaseSignal, object[]> m_BaseListeners;

        protected BaseSignal(params Type[] types)
        {
            m_Types = types;
        }

        public virtual void RemoveAllListeners()
        {
            m_Listeners = null;
            m_OnceListeners = null;
            m_BaseListeners = null;
        }

        private static Delegate AddUnique(Delegate listeners, Delegate callback)
        {
            return null != listeners && Array.IndexOf(listeners.GetInvocationList(), callback) >= 0 ? listeners : Delegate.Combine(listeners, callback);
        }

        protected void Add(Delegate callback, bool once)
        {
            if (once)
            {
                m_OnceListeners = AddUnique(m_OnceListeners, callback);
            }
            else
            {
                m_Listeners = AddUnique(m_Listeners, callback);
            }
        }

        protected void Remove(Delegate callback)
        {
            m_Listeners = Delegate.Remove(m_Listeners, callback);
            m_OnceListeners = Delegate.Remove(m_OnceListeners, callback);
        }

        // the listeners of this dispatch, the once-listeners last and then forgotten
        protected Delegate[] TakeListeners()
        {
            Delegate listeners = Delegate.Combine(m_Listeners, m_OnceListeners);
            // Once-listeners are cleared before any listener runs, so one added during this
            // dispatch (even a once-listener re-adding itself) waits for the next dispatch, while
            // StrangeIoC clears them after calling them, which drops such an addition.
            m_OnceListeners = null;
            return null == listeners ? Array.Empty<Delegate>() : listeners.GetInvocationList();
        }

        protected void DispatchToBase(object[] args)
        {
            if (null != m_BaseListeners)
            {
                m_BaseListeners(this, args);
            }
        }

        void IBaseSignal.AddListener(Action<IBaseSignal, object[]> callback)
        {
            m_BaseListeners = (Action<IBaseSignal, object[]>)AddUnique(m_BaseListeners, callback);
        }

        void IBaseSignal.RemoveListener(Action<IBaseSignal, object[]> callback)
        {
            m_BaseListeners -= callback;
        }

        List<Type> IBaseSignal.GetTypes()
        {
            return new List<Type>(m_Types);
        }
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action callback)
        {
            Add(callback, false);
        }

        public void AddOnce(Action callback)
        {
            Add(callback, true);
        }

        public void RemoveListener(Action callback)
        {
            Remove(callback);
        }

        public void Dispatch()
        {
            foreach (Delegate listener in TakeListeners())
            {
                ((Action)listener)();
            }
            DispatchToBase(Array.Empty<object>());
        }
    }

    public class Signal<T> : BaseSignal
    {
        public Signal() : base(typeof(T))
        {
        }

        public void AddListener(Action<T> callback)
        {
            Add(callback, false);
        }

        public void AddOnce(Action<T> callback)
        {
            Add(callback, true);
        }

        public void RemoveListener(Action<T> callback)
        {
            Remove(callback);
        }

        public void Dispatch(T type1)
        {
            foreach (Delegate listener in TakeListeners())
            {
                ((Action<T>)listener)(type1);
            }
            DispatchToBase(new object[] { type1 });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        public Signal() : base(typeof(T), typeof(U))
        {
        }

        public void AddListener(Action<T, U> callback)
        {
            Add(callback, false);
        }

        public void AddOnce(Action<T, U> callback)
        {
            Add(callback, true);
        }

        public void RemoveListener(Action<T, U> callback)
        {
            Remove(callback);
        }

        public void Dispatch(T type1, U type2)
        {
            foreach (Delegate listener in TakeListeners())
            {
                ((Action<T, U>)listener)(type1, type2);
            }
            DispatchToBase(new object[] { type1, type2 });
        }
    }
}
