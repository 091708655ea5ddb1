/*
 * Wraps AdNative for rewarded videos, interstitials and native ads, and supplies the red packet
 * channel values. ShowVideo lets only one video play at a time and reloads a video after each
 * play. It reports the reward only when the video was watched and a type was given.
 */
using System;
using AdSdk;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 广告接口：激励视频、插屏、原生广告；红包渠道参数
    /// </summary>
    public static class IdiomSDKManager
    {
        /// <summary>
        /// Set just before AdNative.ShowVideo and cleared in its callback; a call made in between
        /// returns without invoking either callback.
        /// </summary>
        private static bool _isShowingVideo;

        /// <summary>
        /// 播放激励视频，看完回调success，否则fail；type非空时上报(type, place)
        /// </summary>
        public static void ShowVideo(Action success, Action fail, string type, string place = "")
        {
            if (_isShowingVideo)
            {
                return;
            }
            // When no video is loaded, it shows a prompt, starts a reload through isVideoReady and
            // calls fail.
            if (!isVideoReady(true))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.VideoNotYet));
                fail?.Invoke();
                return;
            }
            _isShowingVideo = true;
            AdNative.ShowVideo(place, isWatched =>
            {
                _isShowingVideo = false;
                // The next video starts loading before the handlers run, so it can be ready sooner
                // for the next request.
                reloadVideo();
                if (!isWatched)
                {
                    fail?.Invoke();
                    return;
                }
                if (!string.IsNullOrEmpty(type))
                {
                    AllSDKManager.RewardReport(type, place);
                }
                success?.Invoke();
            });
        }

        /// <summary>
        /// 视频是否已加载，未加载时可顺便重新加载
        /// </summary>
        public static bool isVideoReady(bool isReload)
        {
            bool isReady = AdNative.IsVideoLoaded();
            if (!isReady && isReload)
            {
                reloadVideo();
            }
            return isReady;
        }

        public static void reloadVideo()
        {
            AdNative.LoadVideo();
        }

        public static bool readyInterstitialAd()
        {
            // Readiness here means only that AdNative is initialized, not that an interstitial has
            // loaded.
            return AdNative.IsInit;
        }

        /// <summary>
        /// 插屏广告，展示后回调showsuccess
        /// </summary>
        public static void showInterstitialAd(Action showsuccess)
        {
            AdNative.ShowInterstitial(string.Empty, isShown =>
            {
                // When the ad was not shown, no callback is made.
                if (isShown)
                {
                    showsuccess?.Invoke();
                }
            });
        }

        /// <summary>
        /// 在纵向位置posY展示原生广告
        /// </summary>
        public static void showNative(int posY)
        {
            AdNative.ShowNative(posY, null);
        }

        public static void cleanNative()
        {
            AdNative.CloseNative();
        }

        /// <summary>
        /// 提现门槛（元）：活动红包余额上限（分）
        /// </summary>
        public static int GetRedValue()
        {
            // Integer division turns the fen limit into whole yuan: 3000 gives 30, and 250 gives
            // 2, dropping the remainder.
            return ManagerMediator.ConfigManager.GameConstantsConfig.ACT_RED_PACKET_CASH_MONEY_MAX / 100;
        }

        /// <summary>
        /// 红包服务器登记的包名
        /// </summary>
        public static string GetRedPackageName()
        {
            return NativeCodeGlobalInterface.GetPackageName();
        }
    }
}
