/*
 * Wraps Unity's JsonUtility: file import checks the file exists and reads its text, content import
 * turns a parse exception into a logged error and null, and export passes straight through.
 */
using System;
using System.IO;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// json导入导出（JsonUtility规则）
    /// </summary>
    public static class JsonUtil
    {
        /// <summary>
        /// 读取文件并解析，文件不存在或解析失败返回null
        /// </summary>
        public static T ImportFromJsonFullPath<T>(string fullPath) where T : class
        {
            // A missing file returns null without logging, unlike a parse failure.
            if (!File.Exists(fullPath))
            {
                return null;
            }
            return ImportFromJsonContent(File.ReadAllText(fullPath), typeof(T)) as T;
        }

        public static object ImportFromJsonContent(string content, Type type)
        {
            try
            {
                return JsonUtility.FromJson(content, type);
            }
            catch (Exception e)
            {
                LogManager.LogError("json parse failed: ", type.Name, " ", e.Message);
                return null;
            }
        }

        public static string ToJson(object obj)
        {
            return JsonUtility.ToJson(obj);
        }
    }
}
