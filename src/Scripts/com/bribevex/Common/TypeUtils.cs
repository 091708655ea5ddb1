/*
 * Generic enum helpers; T must be an enum type or the Enum calls throw.
 */
using System;

namespace com.bribevex.Common
{
    public static class TypeUtils
    {
        /// <summary>
        /// 枚举的无效值 -1
        /// </summary>
        public static T GetEnumInvalid<T>()
        {
            // Works even when -1 is not a named member, giving a value outside the defined set.
            return (T)Enum.ToObject(typeof(T), -1);
        }

        public static bool IsEnumDefined<T>(T value)
        {
            return Enum.IsDefined(typeof(T), value);
        }

        public static int GetEnumCount<T>()
        {
            // Counts the entries Enum.GetValues returns.
            return Enum.GetValues(typeof(T)).Length;
        }
    }
}
