/*
 * String conversion and formatting helpers: invariant-culture number parsing that throws on bad
 * input, lenient bool and enum parsing, rich-text colouring, concatenation, and display helpers
 * for large numbers and estimated text width. The large-number helper reads its unit words from
 * ManagerMediator.TextDict; no state is kept between calls.
 */
using System;
using System.Globalization;
using System.Text;

namespace com.bribevex.Common
{
    public static class StringUtils
    {
        public static int ToInt(this string value)
        {
            // Throws on non-numeric or out-of-range text; there is no fallback value.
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
            // Invariant culture keeps "." as the decimal separator whatever the device locale.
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
            // Any integer is accepted, e.g. "2" gives true; otherwise bool.Parse accepts true or
            // false in any letter case and throws on anything else.
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number != 0;
            }
            return bool.Parse(value);
        }

        public static int[] ToIntArray(string value, string separator)
        {
            // Empty parts are kept, so "1,,2" with separator "," throws when the empty piece is
            // parsed.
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
            // Enum.TryParse is case-sensitive here and also accepts a numeric string such as "2",
            // even when no member has that value.
            if (string.IsNullOrEmpty(value) || !typeof(T).IsEnum || !Enum.TryParse(typeof(T), value, out result))
            {
                return defaultValue;
            }
            return (T)result;
        }

        public static readonly UnityEngine.Color ColorOrg = new UnityEngine.Color(1f, 0.5f, 0f);
        public static readonly UnityEngine.Color ColorGray = new UnityEngine.Color(0.5f, 0.5f, 0.5f);

        /// <summary>
        /// 富文本着色，color如"#000000"
        /// </summary>
        public static string FormatColor(this string value, string color)
        {
            // Example: "Win".FormatColor("#ff0000") gives <color=#ff0000>Win</color>.
            return "<color=" + color + ">" + value + "</color>";
        }

        /// <summary>
        /// 配置文本中的转义换行变为换行
        /// </summary>
        public static string TransformString(string value)
        {
            return value.Replace("\\n", "\n");
        }

        public static string LinkText(params object[] contents)
        {
            StringBuilder builder = new StringBuilder();
            foreach (object content in contents)
            {
                // A null argument appends nothing; other objects are appended through ToString.
                builder.Append(content);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 大数显示：1万以下取整，以上用万、亿（可叠加为万亿、亿亿），保留两位小数
        /// </summary>
        public static string ToLargeNum(this double value)
        {
            if (Math.Abs(value) < 10000)
            {
                // Below 10000 the value is floored, so -3.5 shows as -4.
                return Math.Floor(value).ToString(CultureInfo.InvariantCulture);
            }
            string unit = string.Empty;
            // Example: 123456789012 is divided once by 1e8 to 1234.56789012 with one Yi unit; that
            // is below 10000, so the result is 1234.56 followed by the Yi text.
            for (; Math.Abs(value) >= 100000000; value /= 100000000)
            {
                unit += ManagerMediator.TextDict.GetString(TextDictType.Yi);
            }
            // At most one Wan is applied and it goes before any Yi units, e.g. 3e12 becomes 30000
            // with Yi, then 3 with Wan then Yi.
            if (Math.Abs(value) >= 10000)
            {
                value /= 10000;
                unit = ManagerMediator.TextDict.GetString(TextDictType.Wan) + unit;
            }
            // Floors to two decimals rather than rounding, and "0.##" drops trailing zeros, e.g.
            // 2.5 not 2.50.
            return (Math.Floor(value * 100) / 100).ToString("0.##", CultureInfo.InvariantCulture) + unit;
        }

        /// <summary>
        /// 文字显示宽度（黑体：全角字宽为字号，半角为一半），结果交给callBack
        /// </summary>
        public static void GetStrWight(string text, string fontPath, int fontSize, Action<int> callBack)
        {
            int width = 0;
            foreach (char c in text ?? string.Empty)
            {
                // ASCII characters count as half the font size rounded up, others as the full
                // size; e.g. "ab中" at size 15 gives 8 + 8 + 15 = 31.
                width += c < 0x80 ? (fontSize + 1) / 2 : fontSize;
            }
            // The callback runs synchronously before this method returns.
            callBack?.Invoke(width);
        }
    }
}
