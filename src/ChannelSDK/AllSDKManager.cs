/*
 * Static Android channel entry points over AdNative. InitAndroid initializes it with the package
 * name. InitSDK does that only when AdNative is not yet initialized and then always preloads a
 * video. Reports go through AdNative.ReportEvent, and SetInputField copies native keyboard text
 * into KeyboardInputField.
 */
using AdSdk;
using com.bribevex.nativecode;
using UnityEngine.UI;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 安卓渠道接口：SDK初始化、数据上报、原生键盘
    /// </summary>
    public static class AllSDKManager
    {
        /// <summary>
        /// 调起原生键盘时接收输入的输入框
        /// </summary>
        public static InputField KeyboardInputField;

        /// <summary>
        /// 读完AppInfo后初始化渠道SDK
        /// </summary>
        public static void InitAndroid()
        {
            AdNative.Init(NativeCodeGlobalInterface.GetPackageName());
        }

        /// <summary>
        /// 进主界面时初始化广告并预加载视频
        /// </summary>
        public static void InitSDK()
        {
            // The guard avoids initializing twice; the video reload below runs either way.
            if (!AdNative.IsInit)
            {
                InitAndroid();
            }
            IdiomSDKManager.reloadVideo();
        }

        public static void RewardReport(string type, string place)
        {
            AdNative.ReportEvent(type, place);
        }

        public static void CloseRedReport()
        {
            AdNative.ReportEvent("closeRed", NativeCodeGlobalInterface.GetPackageName());
        }

        /// <summary>
        /// 原生键盘输入完成
        /// </summary>
        public static void SetInputField(string text)
        {
            // Text from the native keyboard is dropped when no input field is registered.
            if (null != KeyboardInputField)
            {
                KeyboardInputField.text = text;
            }
        }
    }
}
