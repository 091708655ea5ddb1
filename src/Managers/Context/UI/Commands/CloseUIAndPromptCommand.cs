/*
 * Closes a UI and shows a prompt with the UI's enum name, but only if it was actually open.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭界面并提示已关闭
    /// </summary>
    public class CloseUIAndPromptCommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            if (CloseUICommand.Close(Model, UIName))
            {
                SignalManager.ShowPromptSignal.Dispatch(UIName.ToString());
            }
        }
    }
}
