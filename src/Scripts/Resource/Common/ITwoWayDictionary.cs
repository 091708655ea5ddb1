/*
 * Extends the standard dictionary with reverse lookups, letting callers test for, find the key of,
 * or remove by a value.
 */
using System.Collections;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public interface ITwoWayDictionary<TKey, TValue> : IDictionary<TKey, TValue>, ICollection<KeyValuePair<TKey, TValue>>, IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable
    {
        bool ContainsValue(TValue value);
        bool TryGetKey(TValue value, out TKey key);
        bool RemoveValue(TValue value);
    }
}
