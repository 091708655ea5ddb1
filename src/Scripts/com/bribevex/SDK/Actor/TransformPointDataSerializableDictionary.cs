/*
 * Closes SerializableDictionary over string keys and PointData values as a concrete [Serializable]
 * type.
 */
using System;
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    [Serializable]
    public class TransformPointDataSerializableDictionary : SerializableDictionary<string, PointData>
    {
    }
}
