/*
 * Opens a UI, possibly over several frames. It reuses the active view or creates one through
 * UIModel.CreateUIView, then moves it to the end of ActiveUIViews. It records full-screen or popup
 * ownership and shows the view with the given parameters. The command is retained for the
 * coroutine and released on both exit paths.
 */
using System.Collections;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开界面：创建（或取缓存）、登记为活动界面、记录全屏/弹出关系，然后显示
    /// </summary>
    public class OpenUICommand : UIBaseCommand
    {
        public class CommandParam
        {
            public UIDefine.Name UIName;
            public object[] ShowParams;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            Retain();
            ContextEntranceUtils.StaticStartCoroutine(OpenAsync());
        }

        private IEnumerator OpenAsync()
        {
            UILoadState loadState = Model.GetActiveUILoadState(Param.UIName);
            if (null == loadState)
            {
                // OpenUIStartTime is set from server time while a view is created, and reset to -1
                // if creation gives no state.
                Model.OpenUIStartTime = ManagerMediator.SystemTimeManager.ServerTime;
                yield return Model.CreateUIView(Param.UIName, state => loadState = state);
                if (null == loadState)
                {
                    Model.OpenUIStartTime = -1;
                    Release();
                    yield break;
                }
            }
            // Remove then Add moves an already active UI to the end, so the list follows the order
            // in which UIs were last opened.
            Model.ActiveUIViews.Remove(loadState);
            Model.ActiveUIViews.Add(loadState);
            Record(Param.UIName);
            loadState.UIView.Show(true, Param.ShowParams);
            LogManager.Log("OpenUI ", Param.UIName);
            Release();
        }

        // 全屏界面入栈；弹出界面记在当前最上层的全屏界面下
        private void Record(UIDefine.Name uiName)
        {
            if (UIDefine.OpenType.FullScreen == Model.GetUIType(uiName))
            {
                // A full-screen UI is moved to the end of FullScreenUINames in the same way; its
                // popup list is left as it is.
                Model.FullScreenUINames.Remove(uiName);
                Model.FullScreenUINames.Add(uiName);
                return;
            }
            // With no full-screen UI open, a popup has no owner and is not recorded.
            if (0 == Model.FullScreenUINames.Count)
            {
                return;
            }
            // The owner is the topmost full-screen UI: with FullScreenUINames [A, B], popup C is
            // added to PopupUINames[B], and only once.
            UIDefine.Name owner = Model.FullScreenUINames[Model.FullScreenUINames.Count - 1];
            if (!Model.PopupUINames.ContainsKey(owner))
            {
                Model.PopupUINames.Add(owner, new System.Collections.Generic.List<UIDefine.Name>());
            }
            if (!Model.PopupUINames[owner].Contains(uiName))
            {
                Model.PopupUINames[owner].Add(uiName);
            }
        }
    }
}
