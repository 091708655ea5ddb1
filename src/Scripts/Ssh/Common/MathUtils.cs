/*
 * Static extension helpers for a Unity project: shared numeric constants, single-bit get and set,
 * near-exact float comparison, random picks, saturating addition, division that tolerates a zero
 * denominator, clamping, rounding and degree-based trigonometry. Several helpers are built on
 * others. All random pickers go through the int and float Random wrappers around
 * UnityEngine.Random. The float and double divides use IsEqual to spot a zero denominator, the int
 * MinMax widens to the long version, and the vector HoldPrecision overloads round each component
 * through the float one. Besides Unity's global random state, only SetIntSomeBit touches outside
 * state, through its ref argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    // 常用的公共方法
    public static class MathUtils
    {
        public const short ShortInvalid = -1;
        public const int IntOne = 1;
        public const int IntInvalid = -1;
        public const int IntMaxValue = int.MaxValue;
        public const int IntZero = 0;
        public const int IntTen = 10;
        public const long IntThousand = 1000;
        public const uint UIntInvalid = uint.MaxValue;
        public const uint UIntZero = 0;
        public const long LongInvalid = -1;
        public const long LongZero = 0;
        public const ulong ULongInvalid = ulong.MaxValue;
        public const ulong ULongZero = 0;
        public const float FloatOne = 1.0f;
        public const float FloatMinusOne = -1.0f;
        public const float FloatInvalid = -1.0f;
        public const float FloatZero = 0.0f;
        public const float FloatHalf = 0.5f;
        public const float FloatOnePercent = 0.01f;
        public const float FloatOneQianPercent = 0.001f;
        public const float FloatOneWanPercent = 0.0001f;
        public const double DoubleInvalid = -1.0;
        public const double DoubleZero = 0.0;
        public const int True = 1;
        public const int False = 0;

        public const long BytesPerKb = 1024; // KB / Byte
        public const long KbPerMb = 1024; // MB / KB
        public const long BytesPerMb = 1048576;
        /// <summary>
        /// Both values are 1/1024, and MbPerByte is 1/1048576; multiply by them to convert bytes to
        /// KB or MB without dividing.
        /// </summary>
        public const float KbPerByte = 9.765625e-4f;
        public const float MbPerKb = 9.765625e-4f;
        public const float MbPerByte = 9.536743e-7f;
        public const float CircleDegree = 360f;
        public const float HalfCircleDegree = 180f;

        #region 位运算相关

        /// <summary>
        /// mask is used as a bit index, not a bit pattern: src 6 (binary 110) with mask 1 gives 1,
        /// and with mask 0 gives 0.
        /// </summary>
        public static int GetIntSomeBit(int src, int mask)
        {
            return (src >> mask) & 1;
        }

        /// <summary>
        /// Writes the result back through ref and also returns it: src 5 with mask 1 and flag true
        /// becomes 7, while mask 0 with flag false becomes 4.
        /// </summary>
        public static int SetIntSomeBit(ref int src, int mask, bool flag)
        {
            if (!flag)
            {
                return src = src & ~(1 << mask);
            }
            return src = src | (1 << mask);
        }

        #endregion 位运算相关

        #region 基本操作

        // 基础数值类型都是值传递，大括号等改变传递参数时需要使用return这个改变后的参数

        // 判断两个浮点值是否相等  [property] is_equal
        public static bool IsEqual(this double sdouble, double ddouble)
        {
            // Mathf.Epsilon is the smallest positive float, so this tolerance is tiny and the
            // check behaves almost as exact equality rather than absorbing rounding error.
            return (sdouble - ddouble) <= Mathf.Epsilon && (sdouble - ddouble) >= -Mathf.Epsilon;
        }

        // 判断两个浮点值是否相等  [property] is_equal
        public static bool IsEqual(this float sfloat, float dfloat)
        {
            return (sfloat - dfloat) <= Mathf.Epsilon && (sfloat - dfloat) >= -Mathf.Epsilon;
        }

        public static bool IntToBool(this int value)
        {
            // Only exactly 1 maps to true, so 2 or -1 give false.
            return value == IntOne;
        }

        public static int BoolToInt(this bool value)
        {
            return value ? IntOne : IntZero;
        }

        // 字符串转为浮点数
        public static float StringToFloat(this string value)
        {
            // Parsing follows the current culture's number format, and malformed text throws
            // FormatException.
            return Convert.ToSingle(value);
        }

        // 获取min到max的随机值
        public static float Random(float min, float max)
        {
            // Unity's float Range can return max itself, while the int overload below never
            // returns max.
            return UnityEngine.Random.Range(min, max);
        }

        public static int Random(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        // 获取随机列表中的一个
        public static T Random<T>(List<T> values)
        {
            if (values == null || values.Count <= 0)
            {
                return default(T);
            }
            // The int Range excludes its upper bound, so the index always falls in 0..Count-1.
            return values[Random(0, values.Count)];
        }

        // 获取随机列表中的count个
        public static List<T> Random<T>(List<T> values, int count)
        {
            // In these cases the caller's own list (or null) comes back unchanged rather than a
            // new list, including when count exceeds the list size.
            if (values == null || count <= 0 || values.Count <= 0 || values.Count < count)
            {
                return values;
            }
            List<T> random = new List<T>();
            // Picks are taken from a copy, so removing them leaves the caller's list intact and no
            // element is picked twice; the loop ends after count picks because count is at most
            // the list size.
            values = new List<T>(values);
            while (random.Count < count)
            {
                int index = Random(0, values.Count);
                random.Add(values[index]);
                values.RemoveAt(index);
            }
            return random;
        }

        // 获取随机列表中的一个
        public static T Random<T>(params T[] values)
        {
            if (values == null || values.Length == 0)
            {
                return default(T);
            }
            return values[Random(0, values.Length)];
        }

        // 获取range随机值  每个范围第一个参数表示最小值，第二个参数表示最大值
        public static float Random(Vector2[] ranges)
        {
            if (ranges == null || ranges.Length == 0)
            {
                return 0;
            }

            // 首先随机获取一个范围
            int index = Random(0, ranges.Length);
            // One range is chosen uniformly first and a value is then drawn inside it, so a narrow
            // range is picked as often as a wide one.
            return Random(ranges[index].x, ranges[index].y);
        }

        public static bool IsShortAddOverflow(this short a, short b)
        {
            short sum = (short)(a + b);
            // Overflow is only possible when both operands share a sign, and it shows as a sum
            // whose sign differs: 30000 + 10000 wraps to -25536, so both tests hold.
            return ((a ^ b) >= 0) & ((a ^ sum) < 0);
        }

        public static short SafeAddShort(this short a, short b)
        {
            if (!IsShortAddOverflow(a, b))
            {
                return (short)(a + b);
            }
            // On overflow a and b share a sign, so the sign of a alone chooses which limit to
            // saturate to.
            return a < 0 ? short.MinValue : short.MaxValue;
        }

        public static bool IsIntAddOverflow(this int a, int b)
        {
            // In the default unchecked context the addition wraps instead of throwing, which the
            // sign test relies on.
            int sum = a + b;
            return ((a ^ b) >= 0) & ((a ^ sum) < 0);
        }

        public static int SafeAddInt(this int a, int b)
        {
            if (!IsIntAddOverflow(a, b))
            {
                return a + b;
            }
            return a < 0 ? int.MinValue : IntMaxValue;
        }

        public static bool IsLongAddOverflow(this long a, long b)
        {
            long sum = a + b;
            return ((a ^ b) >= 0) & ((a ^ sum) < 0);
        }

        public static long SafeAddLong(this long a, long b)
        {
            if (!IsLongAddOverflow(a, b))
            {
                return a + b;
            }
            return a < 0 ? long.MinValue : long.MaxValue;
        }

        public static int SafeDivideInt(this int numerator, int denominator)
        {
            if (denominator != 0)
            {
                // Integer division truncates toward zero (-7 / 2 is -3); a zero denominator yields
                // 0 instead of throwing.
                return numerator / denominator;
            }
            return IntZero;
        }

        public static long SafeDivideLong(this long numerator, long denominator)
        {
            if (denominator != 0)
            {
                return numerator / denominator;
            }
            return LongZero;
        }

        // 判断浮点数除法，如果分母是0，返回0
        public static float SafeDivideFloat(this float numerator, float denominator)
        {
            // Because IsEqual uses Mathf.Epsilon, only denominators extremely close to zero take
            // the zero branch.
            if (!denominator.IsEqual(FloatZero))
            {
                return numerator / denominator;
            }
            return FloatZero;
        }

        public static double SafeDivideDouble(this double numerator, double denominator)
        {
            if (!denominator.IsEqual(DoubleZero))
            {
                return numerator / denominator;
            }
            return DoubleZero;
        }

        // 判断浮点数是否在区间内，超过区间则按照区间边界取值
        public static float MinMax(this float value, float left, float right)
        {
            float min;
            float max;
            // The bounds may come in either order: MinMax(15, 10, 0) clamps to 10 and MinMax(5,
            // 10, 0) returns 5.
            if (left < right)
            {
                min = left;
                max = right;
            }
            else
            {
                min = right;
                max = left;
            }
            return Math.Min(Math.Max(value, min), max);
        }

        // 判断整型长整型浮点数是否在区间内，超过区间则按照区间边界取值
        public static long MinMax(this long value, long left, long right)
        {
            long min;
            long max;
            if (left < right)
            {
                min = left;
                max = right;
            }
            else
            {
                min = right;
                max = left;
            }
            if (value < min)
            {
                value = min;
            }
            if (value > max)
            {
                value = max;
            }
            return value;
        }

        // 判断整型长整型浮点数是否在区间内，超过区间则按照区间边界取值
        public static int MinMax(this int value, int left, int right)
        {
            // The result lies between two int bounds, so narrowing it back to int loses nothing.
            return (int) MinMax((long) value, (long) left, (long) right);
        }

        // 保持数字精度  [property] hold_precision
        public static float HoldPrecision(this float value, int precision)
        {
            // The float is widened to double and rounded with Math.Round's default to-even rule
            // for midpoints, so 1.2345f with precision 2 gives 1.23; precision outside 0..15
            // throws ArgumentOutOfRangeException.
            return (float) Math.Round(value, precision);
        }

        // 保留Vector2的精度  [property] hold_precision
        public static Vector2 HoldPrecision(this Vector2 value, int precision)
        {
            return new Vector2(value.x.HoldPrecision(precision), value.y.HoldPrecision(precision));
        }

        // 保留Vector3的精度  [property] hold_precision
        public static Vector3 HoldPrecision(this Vector3 value, int precision)
        {
            return new Vector3(value.x.HoldPrecision(precision), value.y.HoldPrecision(precision),
                value.z.HoldPrecision(precision));
        }

        // 保留Vector4的精度  [property] hold_precision
        public static Vector4 HoldPrecision(this Vector4 value, int precision)
        {
            return new Vector4(value.x.HoldPrecision(precision), value.y.HoldPrecision(precision),
                value.z.HoldPrecision(precision), value.w.HoldPrecision(precision));
        }

        // 判断一个值是否在区间内
        public static bool IsBetweenTwo(this float value, float leftValue, float rightValue)
        {
            // Values equal to either bound count as inside.
            if (value.IsEqual(leftValue) || value.IsEqual(rightValue))
            {
                return true;
            }
            // The XOR is true when the value is above exactly one bound, so bound order does not
            // matter: 5 with bounds 10 and 0 gives false XOR true, which is true.
            return (value - leftValue) > 0 ^ (value - rightValue) > 0;
        }

        public static bool IsOdd(int n) // 判断一个整数是否是奇数 [property] is_odd
        {
            // In two's complement the low bit is set for negative odd numbers too, so -3 counts as
            // odd.
            return Convert.ToBoolean(n & IntOne);
        }

        #endregion 基本操作

        #region 算出一个增量中在每个轴上的变化量  

        // 该角度值为角度制
        public static float Sin(this float value, float angle)
        {
            // Degrees become radians through pi/180; 10f.Sin(30) gives 5, the component of a
            // length of 10 along the axis at 30 degrees.
            var radian = Math.PI * angle / HalfCircleDegree;
            return (float) (value * (Math.Sin(radian)));
        }

        // 该角度值为角度制  [property] cos
        public static float Cos(this float value, float angle)
        {
            var radian = Math.PI * angle / HalfCircleDegree;
            return (float) (value * (Math.Cos(radian)));
        }

        // 确定起点和终点确定x轴逆时针旋转到直线的角度  [property] angle_of_point
        public static double AngleOfPoint(this Vector2 startPos, Vector2 endPos)
        {
            // Atan2 yields degrees in the range -180 to 180: from (0,0) to (0,1) gives 90, to
            // (-1,0) gives 180, and identical points give 0.
            return Math.Atan2(endPos.y - startPos.y, endPos.x - startPos.x) * 180.0 / Math.PI;
        }

        #endregion 算出一个角度在每个轴上的变化量  
    }
}
