/*
 * Closes a UI by name. The static Close removes it from the active list and from the full-screen
 * and popup records, then hides its view. Other commands call Close directly to reuse this.
 */
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 关闭界面：移出活动界面与全屏/弹出记录，隐藏（回收到缓存）
    /// </summary>
    public class CloseUICommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            Close(Model, UIName);
        }

        /// <summary>
        /// Returns false and changes nothing when the UI is not active; otherwise returns true.
        /// </summary>
        public static bool Close(UIModel model, UIDefine.Name uiName)
        {
            UILoadState loadState = model.GetActiveUILoadState(uiName);
            if (null == loadState)
            {
                return false;
            }
            model.ActiveUIViews.Remove(loadState);
            model.FullScreenUINames.Remove(uiName);
            // The name is removed both as a popup owner key and from every owner's popup list.
            model.PopupUINames.Remove(uiName);
            foreach (List<UIDefine.Name> popups in model.PopupUINames.Values)
            {
                popups.Remove(uiName);
            }
            loadState.UIView.Hide();
            LogManager.Log("CloseUI ", uiName);
            return true;
        }
    }
}
