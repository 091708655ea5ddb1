/*
 * Stores per-screen UI settings in a serialized dictionary keyed by screen name. Each UIData keeps
 * its enum-valued settings as strings and parses them into enums on every property read. Add
 * derives the key from an entry's parsed Id, Find looks up by enum and logs on a miss, and Check
 * audits the table by logging empty keys, null values and keys that differ from UIName.
 */
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    [System.Serializable]
    public class UIConfig : JsonData
    {
        public enum CameraFieldOfView
        {
            TelePhoto = 10,
            WideAngle = 45,
        }

        public enum CacheType
        {
            Cache0 = 0,
            Cache1 = 1,
            Cache30 = 30,
            Cache999 = 999,
        }

        [System.Serializable]
        public class UIData
        {
            public string UIName;
            public float AutoHideTime;
            public string OpenOptionString;
            public string PrefabPath;
            public bool IsSortingLayerTypeCustom;
            public string SortingLayerTypeString;
            public string UI3DCameraFieldOfViewString;
            public string CacheTypeString;
            public long ExtraCacheTime;
            public const long ExtraCacheTimePerOpen = 30;
            public bool IsRecyleImmediatelyOnChangeScene;

            /// <summary>
            /// Parsed anew on each read. TypeUtils.GetEnumInvalid supplies the value passed as
            /// ToEnum's fallback, as it does for Type and SortingLayerType below.
            /// </summary>
            public UIDefine.Name Id => UIName.ToEnum(TypeUtils.GetEnumInvalid<UIDefine.Name>());

            public UIDefine.OpenType Type => OpenOptionString.ToEnum(TypeUtils.GetEnumInvalid<UIDefine.OpenType>());

            public SortingLayerType SortingLayerType => SortingLayerTypeString.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());

            /// <summary>
            /// Unlike the three properties above, these two fall back to real members, WideAngle
            /// and Cache0.
            /// </summary>
            public CameraFieldOfView UI3DCameraFieldOfView => UI3DCameraFieldOfViewString.ToEnum(CameraFieldOfView.WideAngle);

            public CacheType CacheType => CacheTypeString.ToEnum(CacheType.Cache0);
        }

        [System.Serializable]
        public class UIDataSerializableDictionary : QuickSerializableSortedDictionary<string, UIData>
        {

        }

        [SerializeField]
        private UIDataSerializableDictionary _values = new UIDataSerializableDictionary();

        public int Count => _values.Count;

        /// <summary>
        /// Visits entries in the dictionary's enumeration order and stops as soon as the callback
        /// returns false; return true to keep going.
        /// </summary>
        public void Foreach(System.Func<string, UIData, bool> doAction)
        {
            foreach (KeyValuePair<string, UIData> kv in _values)
            {
                if (!doAction(kv.Key, kv.Value))
                    return;
            }
        }

        public void Add(UIData value)
        {
            // The key comes from value.Id rather than UIName directly, so it matches Find's
            // id.ToString(). An unparseable UIName is keyed by the name of the invalid value.
            _values.Add(value.Id.ToString(), value);
        }

        public void Remove(UIDefine.Name id)
        {
            _values.Remove(id.ToString());
        }

        public void Remove(string idString)
        {
            _values.Remove(idString);
        }


        public UIData Find(UIDefine.Name id)
        {
            UIData value;
            // Returns null after logging when the entry is absent, so callers must check the
            // result.
            if (!_values.TryGetValue(id.ToString(), out value))
            {
                LogManager.LogError("找不到配置", id);
                return null;
            }
            return value;
        }

        /// <summary>
        /// Only logs; mismatched entries stay in the table. The key check is ordinal, so a key that
        /// differs from UIName only by case is still reported.
        /// </summary>
        public void Check()
        {
            foreach (KeyValuePair<string, UIData> kv in _values)
            {
                // The first branch catches the case where both are empty. Reaching the second
                // branch therefore means the value is non-null, so reading its UIName cannot
                // throw.
                if (string.IsNullOrEmpty(kv.Key) && null == kv.Value)
                    LogManager.LogError("Null == Key && Null == Value");
                else if (string.IsNullOrEmpty(kv.Key))
                    LogManager.LogError("Null == Key : ", kv.Value.UIName);
                else if (null == kv.Value)
                    LogManager.LogError("Null == Value : ", kv.Key);
                else if (0 != string.Compare(kv.Key, kv.Value.UIName, System.StringComparison.Ordinal))
                    LogManager.LogError("Key != Value : ", kv.Key, ", ", kv.Value.UIName);
            }
        }
    }
}
