/*
 * Boot coroutine that runs before the game scene: it reloads the client config, waits for
 * DownloadManager to finish, loads the Game scene once, then waits for
 * ContextEntranceUtils.CanShellDestory before hiding the shell loading view.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace com.bribevex.shell
{
    /// <summary>
    /// 壳：进入游戏前下载应用信息和补丁（失败后重试时从这里重新开始），完成后进入游戏场景，
    /// 游戏主界面打开后（CanShellDestory）收起壳的加载界面
    /// </summary>
    public class Shell : UnitySingletonPersistent<Shell>
    {
        private const string GameSceneName = "Game";

        /// <summary>
        /// Stops a rerun of InitNext from loading the Game scene a second time.
        /// </summary>
        private bool _isGameSceneLoaded;

        private void Start()
        {
            ContextEntranceUtils.EntranceRoot = this;
            StartCoroutine(InitNext());
        }

        public IEnumerator InitNext()
        {
            //客户端配置里有下载应用信息的CDN地址
            ManagerMediator.ConfigManager.ReInit();
            yield return DownloadManager.Instance.StartToDownloadAsync();
            if (!_isGameSceneLoaded)
            {
                _isGameSceneLoaded = true;
                SceneManager.LoadScene(GameSceneName);
            }
            yield return new WaitUntil(() => ContextEntranceUtils.CanShellDestory);
            Singleton<UIManager>.Instance.ShellLoadingUiView.Hide();
        }
    }
}
