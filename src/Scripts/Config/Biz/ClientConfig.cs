using System;
using UnityEngine;

using com.bribevex;

namespace com.bribevex.Common
{
    /// <summary>
    /// Client-wide switches and service settings. The two ClickSwipe sensitivities work as a pair:
    /// one is a time threshold and the other a distance threshold.
    /// </summary>
    [Serializable]
    public class ClientConfig : JsonData
    {
        /// <summary>
        /// 渠道编号
        /// </summary>
        public string Channel;

        /// <summary>
        /// AutoReportLogLevel is stored as text, so turning it into a level is left to the code
        /// that reads it.
        /// </summary>
        public bool BuglyDebugMode;
        public string AutoReportLogLevel;

        /// <summary>
        /// A separate app ID is kept for Android and for iOS.
        /// </summary>
        public string BuglyAppIDForAndroid;
        public string BuglyAppIDForIOS;

        public string Wechatappid;

        public string WechatappSecretst;

        /// <summary>
        /// This flag is independent of DebugLogInReleaseBuild below; each is set on its own.
        /// </summary>
        public bool IsEnableDebug;

        /// <summary>
        /// 是否使用log日志打印
        /// </summary>
        public bool DebugLogInReleaseBuild;

        /// <summary>
        /// CDN服务器基础URL
        /// </summary>
        public string CDNServerBaseURL;

        /// <summary>
        /// 部分服务器URL
        /// </summary>
        public string DownloadServerBaseURL;

        /// <summary>
        /// 上传服务器基础URL
        /// </summary>
        public string UploadServerBaseURL;

        /// <summary>
        /// 基本像素大小
        /// </summary>
        public Vector2 DatumResolution;

        /// <summary>
        /// 显示等服务器遮罩时间
        /// </summary>
        public float ShowWaitServerUITime;

        /// <summary>
        /// 刘海全面屏两侧边框的距离Landscape
        /// </summary>
        public float LiuHaiScreenEdgeDistance;

        /// <summary>
        /// CG登录后场景等待时间
        /// </summary>
        public float ShowWaitServerUITimeAfterCGLogin;

        /// <summary>
        /// 等待服务器响应超时时间
        /// </summary>
        public float WaitServerResponseTimeout;

        /// <summary>
        /// 是否显示屏幕高斯模糊
        /// </summary>
        public bool ShowScreenBlur;

        /// <summary>
        /// 屏幕高斯模糊DownSample倍数
        /// </summary>
        public int ScreenBlurDownSampleNum;

        /// <summary>
        /// 屏幕高斯模糊扩散大小，对效果有一定影响，最好不要调整
        /// </summary>
        public float ScreenBlurSpreadSize;

        /// <summary>
        /// 屏幕高斯模糊周期数
        /// </summary>
        public int ScreenBlurIterations;

        /// <summary>
        /// 发送同一类型网络消息的最小时间间隔
        /// </summary>
        public float MinSendMessageInterval;
        
        /// <summary>
        /// 点击按钮屏蔽后下次点击的时间间隔
        /// </summary>
        public float MinClickInterval;

        /// <summary>
        /// 发送位置归属区分点击和滑动的灵敏度
        /// </summary>
        public float ClickSwipeTimeSensitivity;

        /// <summary>
        /// 发送位置归属区分点击和滑动的灵敏度
        /// </summary>
        public float ClickSwipeDistanceSensitivity;
    }
}
