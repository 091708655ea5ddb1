/*
 * Base for activity UI views that injects ActivityModel and ActivitySignalManager, the same way
 * the mediator base does.
 */
using com.bribevex.Activity;
using com.bribevex.Context.UI;
namespace com.bribevex.Context.Game.Activity
{
    public abstract class ActivityBaseUIView : UIView
    {
        [Inject]
        public ActivityModel Model { get; set; }
        
        [Inject]
        public ActivitySignalManager SignalManager { get; set; }
    }
}
