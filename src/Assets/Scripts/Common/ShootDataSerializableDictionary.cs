/*
 * Closed generic SerializableDictionary from int to ShootDataList, giving Unity a concrete type it
 * can serialize.
 */
using System;
using com.bribevex.Context.Game.Shoot;

namespace com.bribevex.Common
{
    [Serializable]
    public class ShootDataSerializableDictionary : SerializableDictionary<int, ShootDataList>
    {
    }
}
