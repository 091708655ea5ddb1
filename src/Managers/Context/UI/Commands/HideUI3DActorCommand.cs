/*
 * Deactivates the injected 3D actor's GameObject through the SetActiveSilent extension.
 */
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    public class HideUI3DActorCommand : UIBaseCommand
    {
        [Inject]
        public IUI3DActorController Actor { get; set; }

        public override void Execute()
        {
            Actor.Transform.gameObject.SetActiveSilent(false);
        }
    }
}
