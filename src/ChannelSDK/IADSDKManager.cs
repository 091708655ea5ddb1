using System;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// One contract covers video, banner, interstitial and native ads, so every implementation must
    /// supply all of these members, even for a format its ad network lacks. Video results come back
    /// through showVideo's success and fail callbacks. Interstitial and native loads take a
    /// callback for success only.
    /// </summary>
    public interface IADSDKManager
    {   
        /// <summary>
        /// 初始化广告SDK
        /// </summary>
        void InitSDK();

        #region 视频广告
        /// <summary>
        /// 加载视频广告
        /// </summary>
        void loadVideo();

        /// <summary>
        /// 展示视频
        /// </summary>
        void showVideo(Action successfunc,Action failfunc);

        /// <summary>
        /// 查询视频是否准备好
        /// </summary>
        /// <returns></returns>
        bool isVideoReady();

        /// <summary>
        /// 清理视频
        /// </summary>
        void cleanVideoAD();
        #endregion

        #region banner广告
        /// <summary>
        /// 加载banner广告
        /// </summary>
        void loadBannerAd();

        /// <summary>
        /// 顶部展示banner
        /// </summary>
        void showBannerAdRect();            

        /// <summary>
        /// 底部展示banner
        /// </summary>
        void showBannerAd();

        /// <summary>
        /// 移除banner
        /// </summary>
        void removeBannerAd();

        /// <summary>
        /// 隐藏banner
        /// </summary>
        void hideBannerAd();

        /// <summary>
        /// 再次显示banner
        /// </summary>
        void reshowBannerAd();
        
        /// <summary>
        /// 查询广告是否准备好
        /// </summary>
        /// <returns></returns>
        bool readyBannerAd();
        #endregion 

        #region 插屏广告
        /// <summary>
        /// 加载插屏广告
        /// </summary>
        void loadInterstitialAd(Action loadsuccess);

        /// <summary>
        /// 展示插屏广告
        /// </summary>
        /// <param name="showsuccess"></param>
        void showInterstitialAd(Action showsuccess);

        /// <summary>
        /// 查询插屏是否准备好
        /// </summary>
        /// <returns></returns>
        bool readyInterstitialAd();
        #endregion

        #region 原生广告
        /// <summary>
        /// 加载原生广告
        /// </summary>
        void loadNative();

        /// <summary>
        /// 加载原生广告
        /// </summary>
        void loadNative(Action loadsuccess);

        /// <summary>
        /// 展示原生广告
        /// </summary>
        void showNative();
        
        /// <summary>
        /// 在指定纵向位置展示原生广告
        /// </summary>
        void showNative(int posy);

        /// <summary>
        /// 屏幕中心下方展示原生广告
        /// </summary>
        void showNativeDown();

        /// <summary>
        /// 屏幕上方展示原生广告
        /// </summary>
        void showNativeTop();

        /// <summary>
        /// 屏幕中间展示原生广告
        /// </summary>
        void showNativeMiddle();

        /// <summary>
        /// 查询原生广告是否准备好
        /// </summary>
        /// <returns></returns>
        bool readyNative();      

        /// <summary>
        /// 清理原生广告
        /// </summary>
        void cleanNative();
        #endregion
    }

    /// <summary>
    /// Values are set explicitly rather than counted from zero, so reordering or inserting members
    /// leaves them unchanged.
    /// </summary>
    public enum IOSPlatform
    {
        /// <summary>
        /// The numbers are not consecutive, so a new platform needs its own explicit value.
        /// </summary>
        IOSQUICK = 12,
        IOSAPPSTORE = 17
    }
}
