/*
 * Turns a serialized list of per-package app rows into a dictionary keyed by bundle ID. It then
 * answers questions about the running app by looking up the package name that the native layer
 * reports. Init must run first, because every lookup reads that dictionary. Most getters fall back
 * to a default row when the package has no match. The version, force-update and payment-switch
 * getters use the raw lookup instead. Apart from IsForceUpdate, each on/off getter counts a flag
 * as on only when its trimmed text is "1".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using com.bribevex.nativecode;

namespace com.bribevex.Common
{
    [Serializable]
    public class AppInfoConfig : JsonData
    {
        /// <summary>
        /// AppInfo
        /// </summary>
        [SerializeField]
        private List<AppInfo> _appMap;

        /// <summary>
        /// CDN服务器基础URL
        /// </summary>
        public string CDNServerBaseURL;

        /// <summary>
        /// 下载服务器URL
        /// </summary>
        public string DownloadServerBaseURL;

        /// <summary>
        /// 下载服务器URL，比如2K分辨率的下载服务器
        /// </summary>
        public string DownloadServerTrueURL;


        /// <summary>
        /// 服务器地址
        /// </summary>
        public string ServerBaseURL;


        /// <summary>
        /// TouchDict fills this once from _appMap. It stays null if the list was never
        /// deserialized.
        /// </summary>
        private IDictionary<string, AppInfo> _bundleIDInfoDict;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // A second call returns at once because the dictionary already exists.
            TouchDict();
        }

        /// <summary>
        /// 创建字典
        /// </summary>
        private void TouchDict()
        {
            // A null _appMap leaves the dictionary unbuilt, so later lookups have nothing to read.
            if (_bundleIDInfoDict != null || _appMap == null)
            {
                return;
            }
            _bundleIDInfoDict = new Dictionary<string, AppInfo>(_appMap.Count);
            foreach (AppInfo app in _appMap)
            {
                // When two rows share a BundleID, only the first in list order is kept. Later rows
                // are skipped instead of making Add throw.
                if (!ExistBundleID(app.BundleID))
                {
                    _bundleIDInfoDict.Add(app.BundleID, app);
                }
            }
        }

        /// <summary>
        /// 检测bundleID是否存在
        /// </summary>
        /// <param name="bundleID"></param>
        /// <returns></returns>
        public bool ExistBundleID(string bundleID)
        {
            // This reads the dictionary directly, so it depends on Init having built it.
            return _bundleIDInfoDict.ContainsKey(bundleID);
        }

        /// <summary>
        /// 获取某一个App对象
        /// </summary>
        /// <param name="bundleID"></param>
        /// <returns></returns>
        public AppInfo GetAppByBundleID(string bundleID)
        {
            // A missing ID is logged as an error and returned as null. Callers that need a
            // non-null row go through GetAppOrDefault.
            if(!ExistBundleID(bundleID))
            {
                LogManager.LogError("bundleID is not found, ", bundleID);
                return null;
            }
            return _bundleIDInfoDict[bundleID];
        }

        /// <summary>
        /// 获取某一个App对象，不存在时用默认值
        /// </summary>
        /// <param name="bundleID"></param>
        /// <returns></returns>
        private AppInfo GetAppOrDefault(string bundleID)
        {
            // A missing package still produces the error log inside GetAppByBundleID before the
            // fallback is built.
            AppInfo appInfo = GetAppByBundleID(bundleID);
            if (appInfo == null)
            {
                // The fallback is a new object on each call, filled by initDefaultData. For
                // example, with no match GetAppAdRate converts the default ShowRate "3" and
                // returns 3.
                appInfo = new AppInfo();
                appInfo.initDefaultData();
            }
            return appInfo;
        }

        /// <summary>
        /// 获取App的F值
        /// </summary>
        /// <returns></returns>
        public string GetAppFValue()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            // The package name is trimmed before lookup, and the stored FValue is trimmed on
            // return.
            return GetAppOrDefault(packageName.Trim()).FValue.Trim();
        }

        /// <summary>
        /// 获取App版本号
        /// </summary>
        /// <returns></returns>
        public int GetAppVersion()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            if (appInfo == null)
            {
                // With no row, the number comes from Version.GetVersionNum given null instead of a
                // stored version string.
                return Version.GetVersionNum(null);
            }
            return Version.GetVersionNum(appInfo.Version);
        }

        /// <summary>
        /// 获取App的下载链接
        /// </summary>
        /// <returns></returns>
        public string GetAppDownloadUrl()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppOrDefault(packageName.Trim()).DownloadUrl;
        }

        /// <summary>
        /// 获取App的下载包信息
        /// </summary>
        /// <returns></returns>
        public string GetAppDownloadInfo()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppOrDefault(packageName.Trim()).DownloadInfo;
        }


        /// <summary>
        /// 获取APP的服务器列表
        /// </summary>
        /// <returns></returns>
        public string GetAppServerList()
        {
            return "serverlist";
        }

        /// <summary>
        /// 获取App的广告显示比率
        /// </summary>
        /// <returns></returns>
        public int GetAppAdRate()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfor = GetAppOrDefault(packageName.Trim());
            Debug.Log(appInfor);
            Debug.Log(appInfor.ShowRate);
            // ShowRate, like every AppInfo value, is stored as text and converted here by
            // StringUtils.ToInt.
            return StringUtils.ToInt(appInfor.ShowRate);
        }

        /// <summary>
        /// 获取App的体力更新时间
        /// </summary>
        /// <returns></returns>
        public int GetAppTiliTime()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfor = GetAppOrDefault(packageName.Trim());
            Debug.Log(appInfor);
            Debug.Log(appInfor.TiliTime);
            return StringUtils.ToInt(appInfor.TiliTime);
        }
        
        /// <summary>
        /// 获取最大体力
        /// </summary>
        /// <returns></returns>
        public int GetAppMaxTiliCount()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfor = GetAppOrDefault(packageName.Trim());
            Debug.Log(appInfor);
            Debug.Log(appInfor.MaxTiLiCount);
            return StringUtils.ToInt(appInfor.MaxTiLiCount);
        }

        /// <summary>
        /// 获取App的RedTime值
        /// </summary>
        /// <returns></returns>
        public int GetAppRedTime()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            AppInfo appInfor = GetAppOrDefault(packageName.Trim());
            Debug.Log(appInfor);
            Debug.Log(appInfor.RedTime);
            return StringUtils.ToInt(appInfor.RedTime);
        }


        /// <summary>
        /// 获取App的DEBUG版本
        /// </summary>
        /// <returns></returns>
        public string GetAppDebugVersion()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppDebugVersion:packageName:" + packageName);
            return GetAppOrDefault(packageName.Trim()).DebugVersion.Trim();
        }

        /// <summary>
        /// 获取App的下载版本
        /// </summary>
        /// <returns></returns>
        public string GetAppNextVersion()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppOrDefault(packageName.Trim()).NextVersion.Trim();
        }

        /// <summary>
        /// 获取App的下载版本
        /// </summary>
        /// <returns></returns>
        public string GetAppNextVersions()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppOrDefault(packageName.Trim()).NextVersions.Trim();
        }

        /// <summary>
        /// 获取App是否支付开关
        /// </summary>
        /// <returns></returns>
        public bool GetAppIsTurn()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            // This uses the raw lookup with no default row, unlike the other flag getters.
            return GetAppByBundleID(packageName.Trim()).Turn.Trim() == "1";
        }
        

        /// <summary>
        /// 获取App是否打分开关
        /// </summary>
        /// <returns></returns>
        public bool GetAppIsIOSScore()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppOrDefault(packageName.Trim()).IOSScore.Trim() == "1";
        }

        /// <summary>
        /// 获取App是否快速模式
        /// </summary>
        /// <returns></returns>
        public bool GetAppIsQuick()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppOrDefault(packageName.Trim()).IsQuick.Trim() == "1";
        }

        /// <summary>
        /// 获取App是否强制更新
        /// </summary>
        /// <returns></returns>
        public bool IsForceUpdate()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            AppInfo appInfo = GetAppByBundleID(packageName.Trim());
            if(appInfo == null)
            {
                return false;
            }
            // Any trimmed value other than "0", such as "1" or "2", forces an update. A package
            // with no row never forces one.
            return appInfo.ForceUpdate.Trim() != "0";
        }

        /// <summary>
        /// 是否为已提交版本
        /// </summary>
        /// <returns></returns>
        public bool IsNextVersion()
        {
            string version = Version.GetAndroidAppVersion();//查询到当前的版本
            string next = ConfigManager.AppInfoConfig.GetAppNextVersion();//从配置中查询到NextVersion
            string nexts = ConfigManager.AppInfoConfig.GetAppNextVersions();//从配置中查询到NextVersions
            bool f = false;
            // The installed version counts if it equals NextVersion, or if it appears in
            // NextVersions as a whole token. Regex.Escape makes its dots literal, and the pattern
            // allows no digit or dot on either side. For example, 1.2 against "1.2.3,1.2" fails at
            // the first 1.2 because a dot follows, then matches the last one after the comma.
            // Against "11.2" it fails because a digit comes before it.
            if (version.Equals(next))
            {
                f = true;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(nexts, "(^|[^0-9.])" + System.Text.RegularExpressions.Regex.Escape(version) + "($|[^0-9.])"))
            {
                f = true;
            }
            LogManager.LogWarning("next version : " + next + ", nexts : " + nexts + ", f : " + f.ToString());
            return f;
        }

        /// <summary>
        /// 当前包是否为通过浏览器更新的渠道包
        /// </summary>
        /// <returns></returns>
        public static bool isLBWan()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            // Compares the untrimmed package name with three fixed package identifiers. It is
            // static because it uses no instance data.
            if(   "com.garnerix.youcheng".Equals(packageName) 
               || "com.garnerix.xuanzang".Equals(packageName) 
               || "com.garnerix.lbw".Equals(packageName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为通过浏览器更新
        /// </summary>
        /// <returns></returns>
        public bool IsUpdateByBrowser()
        {
            // The fixed-package check runs first and short-circuits. Only other packages reach the
            // IsQuick lookup, which falls back to the default row's "0".
            return isLBWan() || GetAppIsQuick();
        }

        /// <summary>
        /// One serialized row per app package. Every value, numeric fields and flags included, is
        /// kept as a string and converted by the getters above.
        /// </summary>
        [Serializable]
        public class AppInfo
        {
            public string BundleID;
            public string FValue;
            public string ForceUpdate; //强制更新app,会强制更新app，0,不更新
            public string ID;
            public string Version;
            public string DebugVersion;
            public string NextVersion;
            public string NextVersions;
            public string DownloadUrl;
            public string DownloadInfo;
            public string IsQuick;
            public string List;

            public string ShowRate;
            public string TiliTime;
            public string RedTime;
            public string MaxTiLiCount;
            public string Turn;
            public string IOSScore;

            /// <summary>
            /// Fills the fallback row that GetAppOrDefault uses when no row matches the package
            /// name.
            /// </summary>
            public void initDefaultData()
            {
                BundleID = "cn.word.idiom";
                FValue = "1";
                ForceUpdate = "0";
                ID = "5692";
                Version = "1.0.0";
                DebugVersion = "1.0.0";
                NextVersion = "1.0.1";
                DownloadUrl = "";
                DownloadInfo = "";
                IsQuick = "0";
                List = "";
                ShowRate = "3";
                TiliTime = "120";
                RedTime = "60";
                NextVersions = "";
                MaxTiLiCount = "0";
                IOSScore = "0";
            }
        }

    }
    
}
