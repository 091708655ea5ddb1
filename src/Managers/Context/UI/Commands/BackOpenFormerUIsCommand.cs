/*
 * Closes the named UI, then shows again the full-screen UI that is now last in FullScreenUINames.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭界面并重新显示之前最上层的全屏界面
    /// </summary>
    public class BackOpenFormerUIsCommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            CloseUICommand.Close(Model, UIName);
            if (Model.FullScreenUINames.Count > 0)
            {
                // The last entry is the topmost full-screen UI; a null result from GetActiveUI is
                // skipped.
                UIView former = Model.GetActiveUI(Model.FullScreenUINames[Model.FullScreenUINames.Count - 1]);
                former?.Show(true, null, true);
            }
        }
    }
}
