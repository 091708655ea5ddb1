/*
 * Confirms the config file exists under Resources during startup and records the result in
 * IsReady.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 资源系统：资源都在Resources下，初始化时确认数据资源可用
    /// </summary>
    public class ResourceManager
    {
        public bool IsReady { get; private set; }

        public IEnumerator InitAsync()
        {
            // Set before the yield, so the flag is valid once the coroutine has advanced.
            IsReady = null != Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(PathUtils.AllConfigFileResourcePath));
            if (!IsReady)
            {
                LogManager.LogError("resources missing: ", PathUtils.AllConfigFileResourcePath);
            }
            // Waits one frame before the coroutine ends.
            yield return null;
        }
    }
}
