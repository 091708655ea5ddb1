using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// These are flags only; how each one is applied is up to the loader that reads this config.
    /// </summary>
    [Serializable]
    public class ClientResourceConfig : JsonData
    {
        /// <summary>
        /// 是否加载AssetBundle
        /// </summary>
        public bool IsLoadAssetBundle;

        /// <summary>
        /// 是否在Unity编辑器中加载AssetBundle
        /// </summary>
        public bool IsEditorLoadAssetBundle;

        /// <summary>
        /// 是不是加载时打印日志
        /// </summary>
        public bool IsShowLog;
    }
}
