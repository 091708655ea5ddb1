/*
 * Abstract base for tower UI mediators, giving them the injected tower model and the shared tower
 * signal manager.
 */
using com.bribevex.Context;

namespace com.bribevex.Context.Game.Tower
{
    public abstract class TowerBaseUIMediator : UIMediator
    {
        [Inject] public TowerModel Model { get; set; }

        [Inject] public TowerSignalManager SignalManager { get; set; }

        protected TowerBaseUIMediator()
        {
        }
    }
}
