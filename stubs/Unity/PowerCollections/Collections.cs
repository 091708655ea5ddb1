// Stand-in for Wintellect.PowerCollections (PowerCollections is not available here): its Set, Pair and
// OrderedDictionary (a dictionary kept sorted by key) handed on to the .NET collections.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class Set<T> : HashSet<T>
    {
    }

    public struct Pair<TFirst, TSecond>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
    }

    public class OrderedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }
    }
}
