/*
 * Closed generic SerializableDictionary from int to RoleSetting.IdiomDianGuData, giving Unity a
 * concrete type it can serialize.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class IdiomDianGuCollectionSerializableDictionary : SerializableDictionary<int, RoleSetting.IdiomDianGuData>
    {
    }
}
