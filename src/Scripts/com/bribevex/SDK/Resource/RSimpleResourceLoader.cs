/*
 * Generic single-asset loader; TLoader names the subclass so the static Load returns the concrete
 * loader type.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 加载单个资源
    /// </summary>
    public class RSimpleResourceLoader<TLoader, TAsset> : AbstractResourceLoader
        where TLoader : RSimpleResourceLoader<TLoader, TAsset>, new()
        where TAsset : Object
    {
        public TAsset Asset { get; private set; }

        public static TLoader Load(string path, Action<bool, TAsset> onComplete, bool isSync = true)
        {
            TLoader loader = new TLoader();
            // Synchronous regardless of isSync, so completion and the callback both happen before
            // Load returns.
            loader.Asset = Resources.Load<TAsset>(ResourcePath(path));
            loader.IsSuccess = null != loader.Asset;
            // Completed is set even on failure; IsSuccess tells the cases apart.
            loader.IsCompleted = true;
            if (!loader.IsSuccess)
            {
                LogManager.LogError("can not load ", path);
            }
            // The callback gets false and null when nothing loads.
            onComplete?.Invoke(loader.IsSuccess, loader.Asset);
            return loader;
        }
    }
}
