using System;
using System.Globalization;
using System.Text;

namespace com.bribevex.Common
{
    public static class StringUtils
    {
        public static int ToInt(string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static uint ToUInt(string value)
        {
            return uint.Parse(value, CultureInfo.InvariantCulture);
        }

        public static long ToLong(string value)
        {
            return long.Parse(value, CultureInfo.InvariantCulture);
        }

        public static ulong ToULong(string value)
        {
            return ulong.Parse(value, CultureInfo.InvariantCulture);
        }

        public static float ToFloat(string value)
        {
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static double ToDouble(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "1"/"0" 或 "true"/"false"
        /// </summary>
        public static bool ToBool(string value)
        {
            int number;
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number != 0;
            }
            return bool.Parse(value);
        }

        public static int[] ToIntArray(string value, string separator)
        {
            string[] parts = value.Split(new[] { separator }, StringSplitOptions.None);
            int[] result = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                result[i] = ToInt(parts[i]);
            }
            return result;
        }

        /// <summary>
        /// 按成员名解析枚举，失败返回默认值
        /// </summary>
        public static T ToEnum<T>(this string value, T defaultValue)
        {
            object result;
            if (string.IsNullOrEmpty(value) || !typeof(T).IsEnum || !Enum.TryParse(typeof(T), value, out result))
            {
                return defaultValue;
            }
            return (T)result;
        }

        public static string LinkText(params object[] contents)
        {
            StringBuilder builder = new StringBuilder();
            foreach (object content in contents)
            {
                builder.Append(content);
            }
            return builder.ToString();
        }
    }
}
