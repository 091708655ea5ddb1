/*
 * Opens a message box. The message_box table row for Param.Id picks which UI to open and whether
 * the box closes after an answer. Param itself is passed to that UI as its only show parameter.
 * The confirm and cancel actions are wrapped so that the caller's action runs first, then the box
 * closes when either the caller or the table asks for it.
 */
using System;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开消息框：message_box表决定用哪个消息框界面；确定/取消后按表关闭消息框
    /// </summary>
    public class OpenMessageBoxCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public MessageBoxDictType Id;
            public Action ConfirmAction;
            public Action CancelAction;
            public string TitleString;
            public string ContentString1;
            public string WarningContentString;
            public string ConfirmString;
            public string CancelString;
            public int Cost;
            public bool IsClose;

            public CommandParam(MessageBoxDictType id, Action confirmAction, Action cancelAction, string titleString, string contentString1,
                string warningContentString, string confirmString, string cancelString, int cost, bool isClose)
            {
                Id = id;
                ConfirmAction = confirmAction;
                CancelAction = cancelAction;
                TitleString = titleString;
                ContentString1 = contentString1;
                WarningContentString = warningContentString;
                ConfirmString = confirmString;
                CancelString = cancelString;
                Cost = cost;
                IsClose = isClose;
            }
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            // The enum value is the table id; a missing row logs an error and opens nothing.
            TableTemplateMessageBox template = ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)Param.Id);
            if (null == template)
            {
                LogManager.LogError("message_box has no ", Param.Id);
                return;
            }
            UIDefine.Name uiName = template.UIName;
            // Either flag is enough: a caller passing false still gets a box that closes if the
            // table row sets IsClose.
            bool isClose = Param.IsClose || template.IsClose;
            // The original actions are copied to locals before Param's fields are overwritten. A
            // wrapper that read Param.ConfirmAction directly would call itself.
            Action confirm = Param.ConfirmAction;
            Action cancel = Param.CancelAction;
            Param.ConfirmAction = () => Answer(confirm, uiName, isClose);
            Param.CancelAction = () => Answer(cancel, uiName, isClose);
            // Param now carries the wrapped actions, so the message box UI invokes Answer.
            SignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = uiName, ShowParams = new object[] { Param } });
        }

        /// <summary>
        /// A null caller action is allowed; closing goes by UI name through CloseUISignal.
        /// </summary>
        private void Answer(Action action, UIDefine.Name uiName, bool isClose)
        {
            action?.Invoke();
            if (isClose)
            {
                SignalManager.CloseUISignal.Dispatch(uiName);
            }
        }
    }
}
