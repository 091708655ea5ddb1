/*
 * Wires up the broadcast context. GuangBoRoot creates a GuangBoContext in Awake. Its MapBindings
 * binds the shared signal manager and model and maps GuangBoColumnSignal to GuangBoColumnCommand.
 * That command writes the given text onto the GuangBo column object that UIStartCommand stored in
 * UIModel, then activates it.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }

    /// <summary>
    /// 广播条：显示广播内容
    /// </summary>
    public class GuangBoColumnCommand : CommandBase
    {
        [Inject]
        public string Content { get; set; }

        public override void Execute()
        {
            GameObject column = Singleton<UIModel>.Instance.GuangBoColumn;
            // Null when UIStartCommand found no GuangBoColumn node; the command then does nothing.
            if (null == column)
            {
                return;
            }
            // Passing true searches inactive children as well, since the column may still be
            // hidden when the text is set.
            Text text = column.GetComponentInChildren<Text>(true);
            if (null != text)
            {
                text.text = Content;
            }
            // Activated after the text is set, so the column appears with the new content.
            SDK.GameObjectHelper.SetActiveSilent(column, true);
        }
    }

    public class GuangBoContext : SignalMVCSContext<GuangBoStartSignal>
    {
        public GuangBoContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // The context uses the singleton signal manager and model, so other code that uses the
            // singletons shares this state.
            MapBindings<GuangBoSignalManager, GuangBoModel, GuangBoStartCommand>(Singleton<GuangBoSignalManager>.Instance, Singleton<GuangBoModel>.Instance);
            CommandBinder.Bind(Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal).To<GuangBoColumnCommand>();
        }
    }

    public class GuangBoRoot : ContextRoot<GuangBoRoot, GuangBoContext>
    {
        private void Awake()
        {
            Context = new GuangBoContext(this);
        }
    }
}
