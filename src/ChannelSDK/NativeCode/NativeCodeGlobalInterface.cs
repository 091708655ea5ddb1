/*
 * Thin static wrappers over Unity's Application and Debug. The package name is
 * Application.identifier and the debug check is Debug.isDebugBuild. Both update paths open a URL,
 * with the store path building its address from the package name.
 */
using UnityEngine;

namespace com.bribevex.nativecode
{
    /// <summary>
    /// 平台原生接口
    /// </summary>
    public static class NativeCodeGlobalInterface
    {
        public static string GetPackageName()
        {
            return Application.identifier;
        }

        /// <summary>
        /// 是否调试包
        /// </summary>
        public static bool IsDebug()
        {
            return Debug.isDebugBuild;
        }

        /// <summary>
        /// 用浏览器打开下载页更新
        /// </summary>
        public static void UpdateByBrowser(string url)
        {
            Application.OpenURL(url);
        }

        /// <summary>
        /// 到应用商店更新
        /// </summary>
        public static void ToUpdate()
        {
            Application.OpenURL("market://details?id=" + GetPackageName());
        }
    }
}
