/*
 * Persistent device singleton reporting a fixed platform name and quitting the player.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 平台：名称、退出
    /// </summary>
    public class PlatformDevice : UnitySingletonPersistent<PlatformDevice>
    {
        public string Platform
        {
            get { return "Linux"; }
        }

        public void QuitApp()
        {
            LogManager.LogInfo("QuitApp");
            // Has no effect when running in the Unity editor.
            Application.Quit();
        }

        /// <summary>
        /// 桌面播放器不能自行重启，退出后由外部重新启动
        /// </summary>
        public void RestartApp()
        {
            // Only quits; relaunching is left to whatever started the process.
            QuitApp();
        }
    }
}
