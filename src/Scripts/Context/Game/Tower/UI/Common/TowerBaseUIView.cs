/*
 * Abstract base for tower UI views, giving them the injected tower model and the shared tower
 * signal manager.
 */
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    public abstract class TowerBaseUIView : UIView
    {
        [Inject] public TowerModel Model { get; set; }

        [Inject] public TowerSignalManager SignalManager { get; set; }

        protected TowerBaseUIView()
        {
        }
    }
}
