/*
 * Loads a prefab from Resources and instantiates it under a parent in the same call, owning that
 * instance until release. Loading is synchronous whatever isSync says, so the loader is already
 * complete and the callback has already run when Load returns. Releasing the loader destroys the
 * instance.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 加载预设并实例化到parent下，释放时销毁实例
    /// </summary>
    public class RInstancePrefabLoader : AbstractResourceLoader
    {
        public GameObject InstanceAsset { get; private set; }

        public static RInstancePrefabLoader Load(string path, bool isSync, Transform parent)
        {
            return Load(path, isSync, parent, null, false);
        }

        public static RInstancePrefabLoader Load(string path, bool isSync, Transform parent, Action<bool, object> onComplete, bool worldPositionStays = false)
        {
            RInstancePrefabLoader loader = new RInstancePrefabLoader();
            GameObject prefab = Resources.Load<GameObject>(ResourcePath(path));
            if (null != prefab)
            {
                // worldPositionStays true keeps the prefab's world pose; false places it relative
                // to parent.
                loader.InstanceAsset = Object.Instantiate(prefab, parent, worldPositionStays);
                // Drops the "(Clone)" suffix so the instance carries the prefab's name.
                loader.InstanceAsset.name = prefab.name;
            }
            else
            {
                LogManager.LogError("can not load prefab ", path);
            }
            loader.IsSuccess = null != prefab;
            loader.IsCompleted = true;
            // On failure the callback gets false and a null object.
            onComplete?.Invoke(loader.IsSuccess, loader.InstanceAsset);
            return loader;
        }

        protected override void OnRelease()
        {
            if (null != InstanceAsset)
            {
                // Deferred destroy, so the instance remains until frame end.
                Object.Destroy(InstanceAsset);
            }
        }
    }
}
