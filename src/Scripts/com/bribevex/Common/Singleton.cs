/*
 * Lazy per-type singleton: Instance creates T only when none is stored, and the protected
 * constructor stores the first instance built by either path.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 单例基类，第一次访问Instance时创建
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static T s_Instance;

        /// <summary>
        /// 第一个创建的实例即为单例（如CommonManager中new出的管理器）
        /// </summary>
        protected Singleton()
        {
            // Later direct constructions are not stored, so they stay separate from Instance.
            if (null == s_Instance)
            {
                s_Instance = this as T;
            }
        }

        public static T Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new T();
                }
                return s_Instance;
            }
        }
    }
}
