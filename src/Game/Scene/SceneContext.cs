/*
 * Sets up the scene context. It binds the shared scene signal manager and model together with the
 * start command, the loading view to its mediator, and several scene command signals to their
 * commands. On start, the start signal is fetched from the injection binder after base startup and
 * then dispatched.
 */
using com.bribevex.Context.UI;
using com.bribevex.Common;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Scene
{
    public class SceneContext : SignalMVCSContext<SceneStartSignal>
    {
        public SceneContext(MonoBehaviour view) : base(view)
        {
        }

        public override IContext Start()
        {
            // Base startup runs the binding setup, so it has to come first or the start signal
            // would not yet be mapped.
            base.Start();
            // Start并未调用SignalManager.PostInit——需要调用InjectionBinder.GetInstance获得持有（缓存）CrossContextBridged的对象
            InjectionBinder.GetInstance<SceneStartSignal>().Dispatch();
            return this;
        }

        protected override void MapBindings()
        {
            // The singleton instances are handed in here, so this context works with the same
            // manager and model objects.
            this.MapBindings<SceneSignalManager, SceneModel, SceneStartCommand>(Singleton<SceneSignalManager>.Instance, Singleton<SceneModel>.Instance);

            // 场景
            this.BindUIView<SceneLoadingUIView, SceneLoadingUIMediator>();

            // 命令
            CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.ChangeSceneSignal).To<ChangeSceneCommand>();
            CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.LoadSceneSignal).To<LoadSceneCommand>();
            CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.PreloadSceneSignal).To<PreloadSceneCommand>();
            CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.OnLoadSceneFinishStep1Signal).To<LoadSceneFinishStep1Command>();
            CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.ShowOrHideSceneLoadingSignal)
                .To<ShowOrHideSceneLoadingCommand>();
        }
    }
}
