/*
 * Ids put the object type in bits 40 and up and a counter, incremented before use, in the low
 * bits; Init seeds the counter from milliseconds modulo 2^39 and never lowers it.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 生成运行期唯一id：高位为对象类型，低位为递增序号
    /// </summary>
    public class GuidGenerator
    {
        private long _lastIndex;

        /// <summary>
        /// 序号从启动时刻的毫秒数开始，重启后不与之前的id重复
        /// </summary>
        public void Init()
        {
            _lastIndex = Math.Max(_lastIndex, DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond % (1L << 39));
        }

        public long GenerateGUID(ObjectType objectType)
        {
            return ((long)objectType << 40) | ++_lastIndex;
        }
    }
}
