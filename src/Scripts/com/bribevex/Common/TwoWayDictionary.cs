/*
 * Adds reverse lookup to a plain Dictionary by scanning its entries, so finding a key by value
 * takes time proportional to the count.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 可由值反查键的字典
    /// </summary>
    public class TwoWayDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ITwoWayDictionary<TKey, TValue>
    {
        /// <summary>
        /// Returns the first entry in enumeration order whose value equals the argument; with
        /// duplicate values, which key comes back is not fixed.
        /// </summary>
        public bool TryGetKey(TValue value, out TKey key)
        {
            foreach (KeyValuePair<TKey, TValue> kv in this)
            {
                if (EqualityComparer<TValue>.Default.Equals(kv.Value, value))
                {
                    key = kv.Key;
                    return true;
                }
            }
            key = default(TKey);
            return false;
        }

        public bool RemoveValue(TValue value)
        {
            TKey key;
            // Removes only the one entry TryGetKey finds.
            return TryGetKey(value, out key) && Remove(key);
        }
    }
}
