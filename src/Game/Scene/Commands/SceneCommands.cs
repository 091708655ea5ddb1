/*
 * Switches scenes through a chain of commands that call each other by signal. Start enters the
 * hall. Change closes every UI, shows the loading screen and stores the target scene. Load waits
 * on a queue of readiness checks and dispatches preload. Finish step 1 hides the loading screen
 * after a delay. The commands share state only through the injected SceneModel and reach each
 * other through SceneSignalManager's command signals. The commands that run coroutines call Retain
 * before starting and Release at the end.
 */
using System.Collections;
using com.bribevex.Common;
using com.bribevex.Context.Game.Login;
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
    /// 场景上下文启动：游戏只有一个场景（大厅），切换进入大厅
    /// </summary>
    public class SceneStartCommand : SceneBaseCommand
    {
        public override void Execute()
        {
            // Retain holds the command until EnterHallAsync calls Release, because the coroutine
            // runs after Execute has returned.
            Retain();
            ContextEntranceUtils.StaticStartCoroutine(EnterHallAsync());
        }

        // 等一帧：各模型初始化之后（SceneModel.Init清空当前场景）再进入大厅
        private IEnumerator EnterHallAsync()
        {
            yield return null;
            // Set before the change is dispatched, so the change and load steps see a first entry;
            // LoadSceneFinishStep1Command clears it again.
            Model.IsFirstEnterScene = true;
            SignalManager.CommandSignalManager.ChangeSceneSignal.Dispatch(new ChangeSceneCommand.CommandParam { SceneId = SceneId.Hall });
            Release();
        }
    }

    /// <summary>
    /// 切换场景：关闭界面，显示加载界面，记录新场景后加载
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
            // Marks a change in progress; LoadSceneCommand sets it back to false when loading
            // starts.
            Model.IsChangeScene = true;
            Singleton<UISignalManager>.Instance.CloseAllUIBeforeChangeSceneSignal.Dispatch();
            SignalManager.CommandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(true);
            // Stored before LoadSceneSignal, so the load step reads the new scene from the model.
            Model.CurrentSceneId = Param.SceneId;
            SignalManager.CommandSignalManager.LoadSceneSignal.Dispatch();
        }
    }

    /// <summary>
    /// 加载场景：场景在代码中搭建，没有要加载的资源；大厅在预加载完成、登录完成、主界面打开后就绪
    /// </summary>
    public class LoadSceneCommand : SceneBaseCommand
    {
        public override void Execute()
        {
            Model.IsChangeScene = false;
            // A new queue is made for each load, so checks added by an earlier load are not kept;
            // LoadAsync yields on the three checks through ProcessAsync.
            Model.LoadSceneTaskQueue = new TaskQueue();
            Model.LoadSceneTaskQueue.Add(() => Model.IsPreloadComplete);
            Model.LoadSceneTaskQueue.Add(() => Singleton<LoginModel>.Instance.IsLogin);
            Model.LoadSceneTaskQueue.Add(() => Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.TowerMain));
            Retain();
            ContextEntranceUtils.StaticStartCoroutine(LoadAsync());
        }

        private IEnumerator LoadAsync()
        {
            // Dispatched before the wait, so preload runs while the queue's checks are pending.
            SignalManager.CommandSignalManager.PreloadSceneSignal.Dispatch();
            yield return Model.LoadSceneTaskQueue.ProcessAsync();
            SignalManager.CommandSignalManager.OnLoadSceneFinishStep1Signal.Dispatch();
            Release();
        }
    }

    public class PreloadSceneCommand : SceneBaseCommand
    {
        public override void Execute()
        {
            // Scenes are built in code with nothing to load, so both preload flags are set at
            // once.
            Model.IsPreloadSceneComplete = true;
            Model.IsPreloadOtherComplete = true;
        }
    }

    /// <summary>
    /// 场景加载完成：延时关闭加载界面
    /// </summary>
    public class LoadSceneFinishStep1Command : SceneBaseCommand
    {
        public override void Execute()
        {
            Model.IsFirstEnterScene = false;
            // Hides the loading UI through the same signal ChangeSceneCommand used to show it,
            // after Model.NextLoadingCloseDelayTime.
            ManagerMediator.TaskQueueManager.DelayAction(() => SignalManager.CommandSignalManager.ShowOrHideSceneLoadingSignal.Dispatch(false), Model.NextLoadingCloseDelayTime);
        }
    }

    public class ShowOrHideSceneLoadingCommand : SceneBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        public override void Execute()
        {
            // true opens the SceneLoading UI and false closes it, both through the UI context's
            // signals.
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
