/*
 * On first access, creates a new GameObject named after T and adds a T component to it; the static
 * field is set nowhere else.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// MonoBehaviour单例：第一次访问时挂到同名节点上
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : Component
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                // Unity's null comparison also treats a destroyed component as null, so a new node
                // is created after destruction.
                if (null == s_Instance)
                {
                    s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return s_Instance;
            }
        }
    }
}
