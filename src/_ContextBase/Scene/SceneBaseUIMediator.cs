/*
 * Base for scene UI mediators that gives each one the injected scene model and scene signal
 * manager.
 */
using com.bribevex.Context.UI;
using strange.extensions.context.api;

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 场景界面中介
    /// </summary>
    public abstract class SceneBaseUIMediator : UIMediator
    {
        [Inject]
        public SceneModel Model { get; set; }

        [Inject] public SceneSignalManager SignalManager { get; set; }
    }
}
