/*
 * Wraps the base singleton's Instance so every read through this type marks its GameObject to
 * survive scene loads.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 常驻（切换场景不销毁）的MonoBehaviour单例
    /// </summary>
    public class UnitySingletonPersistent<T> : SingletonMonoBehaviour<T> where T : Component
    {
        public static new T Instance
        {
            get
            {
                T instance = SingletonMonoBehaviour<T>.Instance;
                // Reading the base class's Instance directly skips this call.
                DontDestroyOnLoad(instance.gameObject);
                return instance;
            }
        }
    }
}
