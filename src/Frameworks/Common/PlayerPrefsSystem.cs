/*
 * Wraps Unity's PlayerPrefs for int, float and string values. The public typed setters and getters
 * all funnel into SetValue and GetValue, which pick the PlayerPrefs call from the runtime type of
 * the value or default. Setters flush with PlayerPrefs.Save unless told not to. The list variants
 * store an array as one key per element with the index appended and read back only as many
 * elements as the caller requests, since the length itself is not stored.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 本地存储管理_3.0  
    /// </summary>
    public class PlayerPrefsSystem : Singleton<PlayerPrefsSystem>
    {
        /// <summary>
        /// 清除记录
        /// </summary>
        public void Clear()
        {
            // Removes every key, including those other code wrote, and does not flush; the
            // deletion reaches disk on a later Save.
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        public void Save()
        {
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 删除某项记录
        /// </summary>
        public void DeletePref(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        /// <summary>
        /// 判断某项记录是否存在
        /// </summary>
        public bool HasPref(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        /// ////////////////////////////Int///////////////////////////////////////
        public void SetInt(string key, int value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }

        /// <summary>
        /// A missing key returns -1 by default, so a stored -1 cannot be told from absence without
        /// HasPref.
        /// </summary>
        public int GetInt(string key, int defaultValue = -1)
        {
            return GetValue(key, defaultValue);
        }

        /// /////////////////////////////Float///////////////////////////////////
        public void SetFloat(string key, float value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }
        public float GetFloat(string key, float defaultValue = 0f)
        {
            return GetValue(key, defaultValue);
        }

        /// /////////////////////////////String///////////////////////////////////
        public void SetString(string key, string value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }
        /// <summary>
        /// Missing keys return an empty string, which GameRecord reads as no stored record.
        /// </summary>
        public string GetString(string key, string defaultValue = "")
        {
            return GetValue(key, defaultValue);
        }

        /// //////////////////Int列表 key会添加数字后缀/////////////////////////////////
        public void SetValueList(string key, int[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }
        public int[] GetValueList(string key, int count, int defaultValue = -1)
        {
            return GetValueArray(key, count, defaultValue);
        }

        /// //////////////////Float列表 key会添加数字后缀/////////////////////////////////
        public void SetValueList(string key, float[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }
        public float[] GetValueList(string key, int count, float defaultValue = 0f)
        {
            return GetValueArray(key, count, defaultValue);
        }

        /// //////////////////String列表 key会添加数字后缀/////////////////////////////////
        public void SetValueList(string key, string[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }
        public string[] GetValueList(string key, int count, string defaultValue = "")
        {
            return GetValueArray(key, count, defaultValue);
        }

        /// <summary>
        /// Dispatches on value.GetType(), so a null value throws NullReferenceException before
        /// anything is written. Any other type writes nothing, though the flush below still runs.
        /// The cast through object is needed because a type parameter cannot be cast to int, float
        /// or string directly.
        /// </summary>
        private void SetValue<T>(string key, T value, bool isSaveImmediately = true)
        {
            var type = value.GetType();
            if (typeof(int) == type)
            {
                PlayerPrefs.SetInt(key, (int)(object)value);
            }
            else if (typeof(float) == type)
            {
                PlayerPrefs.SetFloat(key, (float)(object)value);
            }
            else if (typeof(string) == type)
            {
                PlayerPrefs.SetString(key, (string)(object)value);
            }

            if (isSaveImmediately)
            {
                this.Save();
            }
        }
        /// <summary>
        /// The default's runtime type selects the PlayerPrefs getter, so a null default throws; for
        /// other types the default comes back unchanged.
        /// </summary>
        private T GetValue<T>(string key, T defaultValue)
        {
            var result = (object)defaultValue;
            var type = defaultValue.GetType();
            if (typeof(int) == type)
            {
                result = PlayerPrefs.GetInt(key, (int)(object)defaultValue);
            }
            else if (typeof(float) == type)
            {
                result = PlayerPrefs.GetFloat(key, (float)(object)defaultValue);
            }
            else if (typeof(string) == type)
            {
                result = PlayerPrefs.GetString(key, (string)(object)defaultValue);
            }

            return (T)result;

        }

        /// <summary>
        /// Element i goes to key + i, e.g. key "score" with {4, 9} writes "score0" and "score1".
        /// Elements skip their own flush and one Save follows the loop. A null array writes and
        /// flushes nothing; writing a shorter array than before leaves the old higher-suffix keys
        /// stored.
        /// </summary>
        private void SetValueArray<T>(string key, T[] value, bool isSaveImmediately = true)
        {
            if (value == null)
            {
                return;
            }
            for (int i = 0; i < value.Length; i++)
            {
                SetValue<T>(key + i, value[i], false);
            }

            if (isSaveImmediately)
            {
                this.Save();
            }
        }

        /// <summary>
        /// 注 支持的类型看SetValue方法
        /// </summary>
        private T[] GetValueArray<T>(string key, int count, T defaultValue)
        {
            // A count of zero or less returns null, not an empty array.
            if (count <= 0)
            {
                return null;
            }
            var value = new T[count];
            for (int i = 0; i < count; i++)
            {
                // Elements whose key is missing take defaultValue, so reading more entries than
                // were written pads the result with it.
                value[i] = GetValue<T>(key + i, defaultValue);
            }
            return value;
        }
    }
}
