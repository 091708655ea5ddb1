/*
 * Sets the visibility and raycast blocking of every active UI together. The UIs stay in the model,
 * so a later call with true shows them again.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示或隐藏所有活动界面（不关闭）
    /// </summary>
    public class ShowHideAllUICommand : UIBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        public override void Execute()
        {
            foreach (UILoadState loadState in Model.ActiveUIViews)
            {
                loadState.UIView.IsVisible = IsShow;
                loadState.UIView.IsBlocksRaycasts = IsShow;
            }
        }
    }
}
