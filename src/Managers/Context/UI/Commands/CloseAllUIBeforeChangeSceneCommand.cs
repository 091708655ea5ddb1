/*
 * Before a scene change, closes every active UI, then destroys the UI views cached in the model.
 */
using System.Collections.Generic;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 切换场景前关闭所有界面并清理切场景时回收的缓存
    /// </summary>
    public class CloseAllUIBeforeChangeSceneCommand : UIBaseCommand
    {
        public override void Execute()
        {
            // Loops over a copy because Close removes entries from ActiveUIViews, which would
            // break enumeration of the live list.
            foreach (UILoadState loadState in new List<UILoadState>(Model.ActiveUIViews))
            {
                CloseUICommand.Close(Model, loadState.UIName);
            }
            Model.DestroyAllCachedUIViews();
        }
    }
}
