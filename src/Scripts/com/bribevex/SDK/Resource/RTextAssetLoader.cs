/*
 * Reads bytes from a Resources text asset or from a file path and hands them to a callback before
 * returning.
 */
using System;
using System.IO;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 读取文本资源的字节
    /// </summary>
    public static class RTextAssetLoader
    {
        /// <summary>
        /// Resources下的文本资源
        /// </summary>
        public static void LoadToMemory(string resPath, bool isSync, Action<bool, byte[]> onComplete)
        {
            TextAsset asset = Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(resPath));
            // isSync is not consulted; onComplete must not be null.
            onComplete(null != asset, null == asset ? null : asset.bytes);
        }

        /// <summary>
        /// 任意路径的文件
        /// </summary>
        public static void LoadToBytesAnyPath(string path, Action<bool, byte[]> onComplete)
        {
            bool exists = File.Exists(path);
            // File.Exists also returns false for paths it cannot check, and a read error after
            // that throws instead of calling back.
            onComplete(exists, exists ? File.ReadAllBytes(path) : null);
        }
    }
}
