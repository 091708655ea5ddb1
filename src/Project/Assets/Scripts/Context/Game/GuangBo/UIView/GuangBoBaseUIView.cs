/*
 * Base view that gives broadcast views the injected GuangBoModel and signal manager.
 */
namespace com.bribevex.Context.Game.GuangBo
{
    public abstract class GuangBoBaseUIView : com.bribevex.Context.UI.UIView
    {
        [Inject] public GuangBoModel Model { get; set; }
        [Inject] public GuangBoSignalManager SignalManager { get; set; }
    }
}
