/*
 * Compares the current screen with the design resolution from ClientConfig: orientation, safe-area
 * insets, aspect difference and a short-side scale.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 屏幕：与设计分辨率（ClientConfig.DatumResolution）的比例差、刘海、横竖屏
    /// </summary>
    public class ScreenDevice
    {
        public Vector2 CurrentResolution
        {
            get { return new Vector2(Screen.width, Screen.height); }
        }

        private static Vector2 DatumResolution
        {
            get { return ManagerMediator.ConfigManager.ClientConfig.DatumResolution; }
        }

        public bool IsLandscape
        {
            // A square screen counts as portrait.
            get { return Screen.width > Screen.height; }
        }

        /// <summary>
        /// 安全区小于屏幕即有刘海
        /// </summary>
        public bool IsNotchInScreen
        {
            // Any inset on either axis, not only a notch, makes this true.
            get { return Screen.safeArea.height < Screen.height || Screen.safeArea.width < Screen.width; }
        }

        /// <summary>
        /// 屏幕长宽比与设计长宽比之差（长边比短边）
        /// </summary>
        public float ScreenRatioDiff
        {
            get
            {
                Vector2 datum = DatumResolution;
                float ratio = Mathf.Max(Screen.width, Screen.height) / (float)Mathf.Min(Screen.width, Screen.height);
                // Long side over short side for both: 2340x1080 gives 2.167, a 1920x1080 design
                // 1.778, so the difference is about 0.389.
                return ratio - Mathf.Max(datum.x, datum.y) / Mathf.Min(datum.x, datum.y);
            }
        }

        /// <summary>
        /// 屏幕比设计分辨率更宽
        /// </summary>
        public bool IsOverScale
        {
            // Negative when the screen is closer to square than the design: 2048x1536 gives 1.333
            // - 1.778 = -0.444.
            get { return ScreenRatioDiff < 0f; }
        }

        /// <summary>
        /// 屏幕像素到界面单位（按宽适配）
        /// </summary>
        public float UIScreenScale
        {
            // Design short side over screen short side: 1080 over 720 gives 1.5.
            get { return Mathf.Min(DatumResolution.x, DatumResolution.y) / Mathf.Min(Screen.width, Screen.height); }
        }
    }
}
