/*
 * Closes every active UI except TowerMain. It loops over a copy of ActiveUIViews because Close
 * removes entries from it.
 */
using System.Collections.Generic;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 回到主界面：关闭主界面之上的所有界面
    /// </summary>
    public class ReturnToMainUICommand : UIBaseCommand
    {
        public override void Execute()
        {
            foreach (UILoadState loadState in new List<UILoadState>(Model.ActiveUIViews))
            {
                if (UIDefine.Name.TowerMain != loadState.UIName)
                {
                    CloseUICommand.Close(Model, loadState.UIName);
                }
            }
        }
    }
}
