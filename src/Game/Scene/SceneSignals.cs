/*
 * Declares the scene start signal and a singleton that groups scene signals into command, view and
 * service sets, each created once per manager. The command signals carry scene changes, loading
 * and preloading requests, finish steps and a flag to show or hide the loading screen. The view
 * and service sets have no members.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Scene
{
    #region 场景启动

    public class SceneStartSignal : Signal
    {
    }

    #endregion

    #region 场景信号管理

    public class SceneSignalManager : Singleton<SceneSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();

        public readonly ViewManager ViewSignalManager = new ViewManager();

        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        #region 命令

        public class CommandManager
        {
            // 持续信号
            public readonly Signal<ChangeSceneCommand.CommandParam> ChangeSceneSignal
                = new Signal<ChangeSceneCommand.CommandParam>();

            // 持续信号
            public readonly Signal LoadSceneSignal = new Signal();

            // 持续信号
            public readonly Signal PreloadSceneSignal = new Signal();

            public readonly Signal OnLoadSceneFinishStep1Signal = new Signal();

            public readonly Signal OnLoadSceneFinishStep2Signal = new Signal();

            public readonly Signal OnAfterShowCameraSignal = new Signal();

            public readonly Signal<bool> ShowOrHideSceneLoadingSignal = new Signal<bool>();
        }

        #endregion

        #region 视图

        public class ViewManager
        {
        }

        #endregion

        #region 服务

        public class ServiceManager
        {
        }

        #endregion
    }

    #endregion
}
