using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Scene
{
    public abstract class SceneBaseCommand : CommandBase
    {
        [Inject]
        public SceneModel Model { get; set; }

        [Inject]
        public SceneSignalManager SignalManager { get; set; }
    }

    /// <summary>
    /// 场景上下文启动：游戏只有一个场景（大厅），进入即完成加载
    /// </summary>
    public class SceneStartCommand : SceneBaseCommand
    {
        public override void Execute()
        {
            Model.CurrentSceneId = SceneId.Hall;
            Model.IsFirstEnterScene = true;
            Model.IsPreloadSceneComplete = true;
            Model.IsPreloadOtherComplete = true;
        }
    }

    /// <summary>
    /// 切换场景：关闭界面，记录新场景后加载
    /// </summary>
    public class ChangeSceneCommand : SceneBaseCommand
    {
        public class CommandParam
        {
            public SceneId SceneId;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            Model.IsChangeScene = true;
            Singleton<UISignalManager>.Instance.CloseAllUIBeforeChangeSceneSignal.Dispatch();
            Model.CurrentSceneId = Param.SceneId;
            SignalManager.CommandSignalManager.LoadSceneSignal.Dispatch();
        }
    }

    /// <summary>
    /// 加载场景：场景在代码中搭建，没有要加载的资源
    /// </summary>
    public class LoadSceneCommand : SceneBaseCommand
    {
        public override void Execute()
        {
            Model.LoadSceneTaskQueue = new TaskQueue { ProcessedPercent = 1f };
            Model.IsChangeScene = false;
            SignalManager.CommandSignalManager.PreloadSceneSignal.Dispatch();
        }
    }

    public class PreloadSceneCommand : SceneBaseCommand
    {
        public override void Execute()
        {
            Model.IsPreloadSceneComplete = true;
            Model.IsPreloadOtherComplete = true;
            SignalManager.CommandSignalManager.OnLoadSceneFinishStep1Signal.Dispatch();
        }
    }

    public class ShowOrHideSceneLoadingCommand : SceneBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        public override void Execute()
        {
            if (IsShow)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.SceneLoading });
            }
            else
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.SceneLoading);
            }
        }
    }
}
