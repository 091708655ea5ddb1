/*
 * Makes a serializable SerializableDictionary with long keys and string values.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class ChatPrivateSerializableDictionary : SerializableDictionary<long, string>
    {

    }
}
