/*
 * Runs when GameStartSignal fires and carries out the rest of start-up in coroutines. It binds
 * CommonManager and UnitySDKManager across contexts, starts the UI and module contexts under the
 * context view, then runs Init and OnLoadData on every registered model singleton. After wiring
 * model ticks and broadcast pause handling into GameRoot's events, it chains into InitLoginAsync,
 * which applies the sound setting, adds the message manager and waits for the red-packet model
 * before sending the initial messages.
 */
using System.Collections;
using strange.extensions.context.api;
using UnityEngine;
namespace com.bribevex.Context.Game
{
    /// <summary>
    ///     GameStart命令
    /// </summary>
    public class GameStartCommand : strange.extensions.command.impl.Command
    {
        /// <summary>
        ///     注入上下文的对象，在MonoContext注册的View对应的GameObject
        /// </summary>
        /// <value>上下文对象</value>
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { get; set; }

        /// <summary>
        ///     执行GameStart命令
        /// </summary>
        public override void Execute()
        {
            // Execute returns at once and the work continues on the coroutine; the command does
            // not wait for it.
            ContextEntranceUtils.StaticStartCoroutine(InitContextAsync());
        }

        /// <summary>
        ///     初始化上下文（协程）
        /// </summary>
        /// <returns>协程流控</returns>
        private IEnumerator InitContextAsync()
        {
            yield return null;

            //绑定需要跨多上下文的对象
            InjectionBinder.Bind<Common.CommonManager>().ToValue(Common.CommonManager.Instance).ToSingleton()
                .CrossContext();
            InjectionBinder.Bind<SDK.UnitySDKManager>().ToValue(SDK.UnitySDKManager.Instance).ToSingleton()
                .CrossContext();

            //启动各个上下文（不冲突，建议每个上下文代表一个模块）
            ContextUtils.StartContext<Context.UI.UIRoot>();
            // Each module context is parented under this context view's transform and receives its
            // model instance.
            ContextUtils.StartContext<GuangBo.GuangBoRoot>(ContextView.transform, GuangBo.GuangBoModel.Instance);
            ContextUtils.StartContext<Login.LoginRoot>(ContextView.transform, Login.LoginModel.Instance);
            ContextUtils.StartContext<Player.PlayerRoot>(ContextView.transform, Player.PlayerModel.Instance);
            ContextUtils.StartContext<Scene.SceneRoot>(ContextView.transform, Scene.SceneModel.Instance);
            ContextUtils.StartContext<RedPacket.RedPacketRoot>(ContextView.transform, RedPacket.RedPacketModel.Instance);
            ContextUtils.StartContext<Tower.TowerRoot>(ContextView.transform, Tower.TowerModel.Instance);
            ContextUtils.StartContext<Activity.ActivityRoot>(ContextView.transform, global::com.bribevex.Activity.ActivityModel.Instance);
            // The record's role id is cleared to 0 before any model loads its data.
            ManagerMediator.GameRecord.RoleId = 0;
            yield return null;

            // Each model runs inside its own try, so an exception in one is logged and the rest
            // still run; a model whose Init throws skips its OnLoadData.
            foreach (IModelSingleton modelSingleton in ContextUtils.AllModelSingletons)
            {
                try
                {
                    modelSingleton.Init();
                    modelSingleton.OnLoadData();
                }
                catch (System.Exception e)
                {
                    Common.LogManager.LogException(e);
                }
            }

            // Added after the models are initialised, so their first tick follows Init; broadcast
            // stops on WhenAppInactive and plays again on WhenAppActive.
            GameRoot.Instance.UpdateEvent += Context.UI.UIModel.Instance.Tick;
            GameRoot.Instance.UpdateEvent += ContextUtils.TickModel;
            GameRoot.Instance.WhenAppInactive += GuangBo.GuangBoModel.Instance.StopGuangBo;
            GameRoot.Instance.WhenAppActive += GuangBo.GuangBoModel.Instance.PlayGuangBo;

            if (ManagerMediator.GameRecord.System.IsUploadLogFiles)
                Common.CommonManager.Instance.HttpManager.UploadLogFiles();

            yield return InitLoginAsync();
        }

        private IEnumerator InitLoginAsync()
        {
            Common.LogManager.Log("InitLoginAsync");
            // When log upload is enabled, an event is logged and upload is requested again, after
            // the request in InitContextAsync.
            if (ManagerMediator.GameRecord.System.IsUploadLogFiles)
            {
                Common.LogManager.LogDataInfo(Common.LogManager.DaDianDefine.InitAfterHotUpdate_1);
                Common.CommonManager.Instance.HttpManager.UploadLogFiles();
            }

            Common.LogManager.Log("InitLoginAsync::UploadLogFiles end");
            bool isOpenMusic = ManagerMediator.GameRecord.System.IsMusicOn; //从存档中取是否开启背景音乐
            bool isOpenEffect = ManagerMediator.GameRecord.System.IsSoundEffectOn;
            // With sound effects off in the save, audio of the Short type is stopped.
            if (!isOpenEffect)
            {
                //直接关闭短音效
                ManagerMediator.AudioManager.StopAudio(SDK.Audio.AudioManager.AudioSetType.Short);
            }

            yield return null;

            // MessageManager must exist before the SendNewerAwardInitMsg call below, which reaches
            // it through MessageManager.Instance.
            ContextView.AddComponent<Common.MessageManager>();
            RedPacket.RedPacketModel.Instance.MessageInit();
            // Waits frame by frame until the red-packet model reports success; if it never does,
            // the initial messages below are never sent.
            yield return new WaitUntil(() =>
                RedPacket.RedPacketModel.Instance.IsInitSuccess);

            Common.ChipHandleMessage.SendPhoneInitMsg(global::com.bribevex.Activity.ActivityModel.Instance.gameDetailData.GameLevel);
            Common.MessageManager.Instance.SendNewerAwardInitMsg(null);
        }
    }
}
