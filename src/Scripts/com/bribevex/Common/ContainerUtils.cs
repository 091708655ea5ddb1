/*
 * Small generic helpers for collections: first and last element with a default when empty,
 * in-place list resizing, appending into a reusable list, and running an action over an array.
 */
using System;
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

        /// <summary>
        /// 最后一个元素，空则返回默认值
        /// </summary>
        public static T Last<T>(IList<T> list)
        {
            // An empty list gives default(T), e.g. 0 for int or null for a class.
            return list.Count > 0 ? list[list.Count - 1] : default(T);
        }

        /// <summary>
        /// 调整长度：截断，或用create补足
        /// </summary>
        public static void Resize<T>(this List<T> list, int count, Func<T> create)
        {
            // Example: a list of 5 resized to 3 loses its last 2 items; resized to 7 it gains 2
            // items, create being called once for each.
            if (list.Count > count)
            {
                list.RemoveRange(count, list.Count - count);
            }
            while (list.Count < count)
            {
                list.Add(create());
            }
        }

        /// <summary>
        /// 复制到result（为null时新建）
        /// </summary>
        public static List<T> ToList<T>(IEnumerable<T> collection, List<T> result)
        {
            // Items already in result are kept, and the collection is appended after them.
            result = result ?? new List<T>();
            result.AddRange(collection);
            return result;
        }

        /// <summary>
        /// 数组逐个执行
        /// </summary>
        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            foreach (T item in array)
            {
                action(item);
            }
        }
    }
}
