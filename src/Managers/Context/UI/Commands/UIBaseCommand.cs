/*
 * Base for UI commands; it gives each one the injected UIModel and UISignalManager.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面命令基类
    /// </summary>
    public abstract class UIBaseCommand : CommandBase
    {
        [Inject]
        public UIModel Model { get; set; }

        [Inject]
        public UISignalManager SignalManager { get; set; }
    }
}
