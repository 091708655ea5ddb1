// Stand-in for StrangeIoC's injection binder (the library is not available here): bindings by type and name, [Inject] properties, [PostConstruct] methods, cross-context bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;
using strange.framework.api;

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();

        object GetInstance(Type key);
    }
}

namespace strange.extensions.injector.api
{
    public enum InjectionBindingScope
    {
        SINGLE_CONTEXT,
        CROSS_CONTEXT
    }

    public interface IInjectionBinder : IInstanceProvider
    {
        IInjectionBinding Bind<T>();

        IInjectionBinding Bind(Type key);

        object GetInstance(Type key, object name);
    }

    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();

        IInjectionBinding To(object o);

        IInjectionBinding ToValue(object value);

        IInjectionBinding ToSingleton();

        IInjectionBinding ToName(object name);

        IInjectionBinding CrossContext();
    }
}

namespace strange.extensions.injector.impl
{
    public class InjectionBinding : IInjectionBinding
    {
        internal readonly Type m_Key;
        internal object m_Name;
        // the binder the binding was made in, which injects what it gives, also once it is cross-context
        private readonly CrossContextInjectionBinder m_Binder;
        private Type m_Type;
        private object m_Value;
        private bool m_HasValue;
        private bool m_Injected;
        private bool m_Singleton;

        internal InjectionBinding(CrossContextInjectionBinder binder, Type key)
        {
            m_Binder = binder;
            m_Key = key;
        }

        public IInjectionBinding To<T>()
        {
            return To(typeof(T));
        }

        // a type to make, or else a value
        public IInjectionBinding To(object o)
        {
            Type type = o as Type;
            if (null == type)
            {
                return ToValue(o);
            }
            m_Type = type;
            return this;
        }

        public IInjectionBinding ToValue(object value)
        {
            m_Value = value;
            m_HasValue = true;
            m_Injected = false;
            return this;
        }

        public IInjectionBinding ToSingleton()
        {
            m_Singleton = true;
            return this;
        }

        public IInjectionBinding ToName(object name)
        {
            m_Name = name;
            return this;
        }

        public IInjectionBinding CrossContext()
        {
            m_Binder.MoveToCrossContext(this);
            return this;
        }

        // a value is injected once, when first asked for; a singleton is kept before it is injected
        internal object GetValue()
        {
            if (m_HasValue)
            {
                if (!m_Injected)
                {
                    m_Injected = true;
                    m_Binder.Inject(m_Value, null);
                }
                return m_Value;
            }
            Type type = m_Type ?? m_Key;
            if (type.IsAbstract)
            {
                throw new InvalidOperationException("InjectionBinder: no concrete type or value bound to " + m_Key);
            }
            // Only a parameterless constructor, public or not, is used here, so constructor
            // parameters are never injected; StrangeIoC can instead build the object through a
            // constructor whose arguments it resolves from its bindings.
            object instance = Activator.CreateInstance(type, true);
            if (m_Singleton)
            {
                ToValue(instance);
                m_Injected = true;
            }
            return m_Binder.Inject(instance, null);
        }
    }

    public class CrossContextInjectionBinder : ICrossContextInjectionBinder
    {
        private sealed class Injectable
        {
            internal PropertyInfo[] Properties;
            internal object[] Names;
            internal MethodInfo[] PostConstructs;
        }

        private static readonly Dictionary<Type, Injectable> s_Injectables = new Dictionary<Type, Injectable>();
        private readonly List<InjectionBinding> m_Bindings = new List<InjectionBinding>();

        // the binder the contexts share, where CrossContext() bindings go (null in the shared one)
        public IInjectionBinder CrossContextBinder { get; set; }

        public IInjectionBinding Bind<T>()
        {
            return Bind(typeof(T));
        }

        public IInjectionBinding Bind(Type key)
        {
            InjectionBinding binding = new InjectionBinding(this, key);
            m_Bindings.Add(binding);
            return binding;
        }

        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T), null);
        }

        public object GetInstance(Type key)
        {
            return GetInstance(key, null);
        }

        public object GetInstance(Type key, object name)
        {
            InjectionBinding binding = GetBinding(key, name);
            if (null == binding)
            {
                // StrangeIoC signals a missing binding with its own InjectionException; this stub
                // throws InvalidOperationException instead, so code that catches the library's
                // exception type will not catch this one.
                throw new InvalidOperationException("InjectionBinder has no binding for " + key + (null == name ? "" : " named " + name));
            }
            return binding.GetValue();
        }

        private CrossContextInjectionBinder Shared()
        {
            CrossContextInjectionBinder shared = CrossContextBinder as CrossContextInjectionBinder;
            return shared == this ? null : shared;
        }

        // the latest binding of key and name here, else in the shared binder
        internal InjectionBinding GetBinding(Type key, object name)
        {
            for (int i = m_Bindings.Count - 1; i >= 0; i--)
            {
                InjectionBinding binding = m_Bindings[i];
                if (binding.m_Key == key && Equals(binding.m_Name, name))
                {
                    return binding;
                }
            }
            CrossContextInjectionBinder shared = Shared();
            return null == shared ? null : shared.GetBinding(key, name);
        }

        internal void MoveToCrossContext(InjectionBinding binding)
        {
            CrossContextInjectionBinder shared = Shared();
            if (null != shared && m_Bindings.Remove(binding))
            {
                shared.m_Bindings.Add(binding);
            }
        }

        // fills target's [Inject] properties (an unnamed one from args first, by its exact type), then calls its [PostConstruct] methods
        internal object Inject(object target, Dictionary<Type, object> args)
        {
            if (null == target)
            {
                return null;
            }
            Injectable injectable = Reflect(target.GetType());
            for (int i = 0; i < injectable.Properties.Length; i++)
            {
                PropertyInfo property = injectable.Properties[i];
                object value;
                if (null != injectable.Names[i] || null == args || !args.TryGetValue(property.PropertyType, out value))
                {
                    value = GetInstance(property.PropertyType, injectable.Names[i]);
                }
                property.SetValue(target, value);
            }
            foreach (MethodInfo method in injectable.PostConstructs)
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return target;
        }

        private static Injectable Reflect(Type type)
        {
            Injectable injectable;
            if (s_Injectables.TryGetValue(type, out injectable))
            {
                return injectable;
            }
            List<PropertyInfo> properties = new List<PropertyInfo>();
            List<object> names = new List<object>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                global::Inject inject = Attribute.GetCustomAttribute(property, typeof(global::Inject), true) as global::Inject;
                if (null != inject)
                {
                    properties.Add(property);
                    names.Add(inject.name);
                }
            }
            injectable = new Injectable
            {
                Properties = properties.ToArray(),
                Names = names.ToArray(),
                PostConstructs = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .Select(m => new KeyValuePair<MethodInfo, PostConstruct>(m, Attribute.GetCustomAttribute(m, typeof(PostConstruct), true) as PostConstruct))
                    .Where(p => null != p.Value)
                    .OrderBy(p => p.Value.priority)
                    .Select(p => p.Key)
                    .ToArray()
            };
            s_Injectables.Add(type, injectable);
            return injectable;
        }
    }
}
