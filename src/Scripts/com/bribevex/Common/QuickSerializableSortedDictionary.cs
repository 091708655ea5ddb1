/*
 * Lets Unity serialize a SortedDictionary: before serialization its pairs are copied in key order
 * into two parallel lists, and after deserialization the dictionary is rebuilt from them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 按键排序、可被JsonUtility序列化的字典
    /// </summary>
    [Serializable]
    public class QuickSerializableSortedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>, ISerializationCallbackReceiver
    {
        [SerializeField]
        private List<TKey> _keys = new List<TKey>();

        [SerializeField]
        private List<TValue> _values = new List<TValue>();

        public void OnBeforeSerialize()
        {
            _keys.Clear();
            _values.Clear();
            foreach (KeyValuePair<TKey, TValue> kv in this)
            {
                _keys.Add(kv.Key);
                _values.Add(kv.Value);
            }
        }

        public void OnAfterDeserialize()
        {
            Clear();
            // If the lists differ in length, the extra entries are dropped; a duplicate key keeps
            // its last value.
            for (int i = 0; i < _keys.Count && i < _values.Count; i++)
            {
                this[_keys[i]] = _values[i];
            }
        }
    }
}
