/*
 * Connects the loading view's click signal to the OnClick handler while the mediator is
 * registered. The listener is added before base registration and removed after base removal, and
 * the trigger actions are cleared on removal.
 */
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.context.api;

namespace com.bribevex.Context.Game.Scene
{
    public class SceneLoadingUIMediator : SceneBaseUIMediator
    {
        [Inject]
        public SceneLoadingUIView View { get; set; }

        public override void OnRegister()
        {
            this.View.OnClickSignal.AddListener(OnClick);
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            this.View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
