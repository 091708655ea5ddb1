using System.Collections.Generic;

namespace com.bribevex.Common
{
    public static class ContainerUtils
    {
        /// <summary>
        /// 第一个元素，空则返回默认值
        /// </summary>
        public static T First<T>(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                return item;
            }
            return default(T);
        }
    }
}
