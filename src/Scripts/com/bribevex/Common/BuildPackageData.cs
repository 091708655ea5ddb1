/*
 * Loads build packaging settings from JSON at a fixed path with JsonUtility. It logs and returns
 * null when the file is missing or does not parse into an object.
 */
using System.IO;
using UnityEngine;
namespace com.bribevex.Common
{
    /// <summary>
    /// 该类的作用是辅助打包的。
    /// 详情看 BuildTools 类。
    /// </summary>
    public class BuildPackageData
    {
        /// <summary>
        /// JsonUtility fills these public fields by matching names to JSON keys. Fields absent from
        /// the file keep their default values.
        /// </summary>
        public int PlatformType;
        public int Channel;
        public string Version;
        public bool IsRenewGenerateBasePackage;
        public int PackageType;
        public string SdkPath;
        public string ProjectPath;
        public int PatchType;

        public static BuildPackageData GetBuildPackageData()
        {
            if (!File.Exists(PathUtils.BuildPackageDataFilePath))
            {
                LogManager.LogError("File not exist : ", PathUtils.BuildPackageDataFilePath);
                return null;
            }
            BuildPackageData data = JsonUtility.FromJson<BuildPackageData>(File.ReadAllText(PathUtils.BuildPackageDataFilePath));
            if (data == null)
            {
                LogManager.LogError("无法加载", data);
                return null;
            }
            return data;
        }
    }
}
