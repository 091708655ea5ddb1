/*
 * Base for activity mediators that injects the shared ActivityModel and ActivitySignalManager.
 */
using com.bribevex.Activity;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    public abstract class ActivityBaseUIMediator : UIMediator
    {
        [Inject]
        public ActivityModel Model { get; set; }
        
        [Inject]
        public ActivitySignalManager SignalManager { get; set; }
    }
}
