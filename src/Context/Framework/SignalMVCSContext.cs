/*
 * StrangeIoC MVCS context whose Start dispatches the TStart signal after the base start.
 * MapBindings binds the signal manager and model as values, makes TStart a singleton and ties the
 * start command to that instance with Once. BindUIView also records this context against the view
 * type in ContextUtils.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context
{
    /// <summary>
    /// 以信号驱动命令的上下文：启动时派发TStart信号，绑定的启动命令只执行一次
    /// </summary>
    public class SignalMVCSContext<TStart> : MVCSContext where TStart : Signal, new()
    {
        public SignalMVCSContext(MonoBehaviour view) : base(view)
        {
        }

        public override IContext Start()
        {
            IContext ret = base.Start();
            // Runs after base.Start. Because TStart is bound as a singleton, the instance
            // dispatched here is the same one the start command was bound to.
            InjectionBinder.GetInstance<TStart>().Dispatch();
            return ret;
        }

        /// <summary>
        /// 绑定信号管理器、数据模型和启动命令
        /// </summary>
        protected void MapBindings<TSignals, TModel, TStartCommand>(TSignals signals, TModel model) where TStartCommand : Command
        {
            InjectionBinder.Bind<TSignals>().ToValue(signals);
            InjectionBinder.Bind<TModel>().ToValue(model);
            InjectionBinder.Bind<TStart>().ToSingleton();
            // Once unbinds the command after its first run, so later dispatches of the signal do
            // not start it again.
            CommandBinder.Bind(InjectionBinder.GetInstance<TStart>()).To<TStartCommand>().Once();
        }

        protected void BindUIView<TView, TMediator>() where TView : View where TMediator : Mediator
        {
            MediationBinder.Bind<TView>().To<TMediator>();
            // Records this context for the view type; if another context binds the same type
            // later, it replaces this entry.
            ContextUtils.UIViewContexts[typeof(TView)] = this;
        }
    }
}
