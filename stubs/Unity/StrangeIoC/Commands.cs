// Stand-in for StrangeIoC's commands and signal command binder (the library is not available here): a dispatched signal makes, injects and executes its bound commands.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.api;

namespace strange.extensions.command.impl
{
    public class Command
    {
        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        [Inject]
        public SignalCommandBinder CommandBinder { get; set; }

        public bool retain { get; private set; }

        /// <summary>
        /// An Execute that is not overridden throws InvalidOperationException here, where
        /// StrangeIoC throws its own CommandException.
        /// </summary>
        public virtual void Execute()
        {
            throw new InvalidOperationException(GetType() + " must override Execute");
        }

        // keeps the command alive after Execute, until Release or Fail
        public virtual void Retain()
        {
            retain = true;
        }

        public virtual void Release()
        {
            retain = false;
            if (null != CommandBinder)
            {
                CommandBinder.ReleaseCommand(this);
            }
        }

        public virtual void Fail()
        {
            retain = false;
            if (null != CommandBinder)
            {
                CommandBinder.ReleaseCommand(this);
            }
        }
    }

    public class CommandBinding
    {
        internal readonly List<Type> m_Commands = new List<Type>();
        internal bool m_Once;

        public CommandBinding To<T>() where T : Command
        {
            m_Commands.Add(typeof(T));
            return this;
        }

        // the commands run on the next dispatch only
        public CommandBinding Once()
        {
            m_Once = true;
            return this;
        }
    }

    public class SignalCommandBinder
    {
        private readonly CrossContextInjectionBinder m_InjectionBinder;
        private readonly Dictionary<IBaseSignal, CommandBinding> m_Bindings = new Dictionary<IBaseSignal, CommandBinding>();
        // the commands executing or retained
        private readonly HashSet<Command> m_Active = new HashSet<Command>();

        internal SignalCommandBinder(CrossContextInjectionBinder injectionBinder)
        {
            m_InjectionBinder = injectionBinder;
        }

        // the signal of type T from the injection binder, bound there as a singleton if it is not yet
        public CommandBinding Bind<T>() where T : IBaseSignal
        {
            if (null == m_InjectionBinder.GetBinding(typeof(T), null))
            {
                m_InjectionBinder.Bind<T>().ToSingleton();
            }
            return Bind(m_InjectionBinder.GetInstance<T>());
        }

        public CommandBinding Bind(IBaseSignal signal)
        {
            CommandBinding binding;
            if (!m_Bindings.TryGetValue(signal, out binding))
            {
                binding = new CommandBinding();
                m_Bindings.Add(signal, binding);
                signal.AddListener(ReactTo);
            }
            return binding;
        }

        // each bound command is made, gets the signal's values by the types the signal declares, and executes
        private void ReactTo(IBaseSignal signal, object[] args)
        {
            CommandBinding binding;
            if (!m_Bindings.TryGetValue(signal, out binding))
            {
                return;
            }
            if (binding.m_Once)
            {
                m_Bindings.Remove(signal);
                signal.RemoveListener(ReactTo);
            }
            Dictionary<Type, object> values = new Dictionary<Type, object>();
            List<Type> types = signal.GetTypes();
            for (int i = 0; i < types.Count; i++)
            {
                // A repeated value type throws InvalidOperationException here, where StrangeIoC
                // throws a SignalException.
                if (values.ContainsKey(types[i]))
                {
                    throw new InvalidOperationException("SignalCommandBinder: a signal may not dispatch two values of type " + types[i]);
                }
                values.Add(types[i], args[i]);
            }
            foreach (Type type in binding.m_Commands.ToArray())
            {
                Command command = (Command)Activator.CreateInstance(type, true);
                m_InjectionBinder.Inject(command, values);
                m_Active.Add(command);
                try
                {
                    command.Execute();
                }
                finally
                {
                    if (!command.retain)
                    {
                        m_Active.Remove(command);
                    }
                }
            }
        }

        public void ReleaseCommand(Command command)
        {
            m_Active.Remove(command);
        }

        // the context is gone: its commands no longer answer the signals
        internal void OnRemove()
        {
            foreach (IBaseSignal signal in m_Bindings.Keys)
            {
                signal.RemoveListener(ReactTo);
            }
            m_Bindings.Clear();
        }
    }
}
