// Stand-in for the native ad SDK (not available here): what the game's SDK managers reach through the
// platform bridge. A rewarded video is reported watched to the end, an interstitial or a native ad
// reported shown, one frame after it is asked for; a video is loaded one frame after it is asked for.
// Reports to the analytics backend and the push badge end here.
using System;
using UnityEngine;

namespace AdSdk
{
    public static class AdNative
    {
        private static string s_AppId;
        private static bool s_IsVideoLoaded;
        private static bool s_IsVideoLoading;

        public static bool IsInit
        {
            get { return null != s_AppId; }
        }

        public static void Init(string appId)
        {
            s_AppId = appId;
        }

        public static bool IsVideoLoaded()
        {
            return s_IsVideoLoaded;
        }

        public static void LoadVideo()
        {
            if (!IsInit || s_IsVideoLoaded || s_IsVideoLoading)
            {
                return;
            }
            s_IsVideoLoading = true;
            NextFrame(() =>
            {
                s_IsVideoLoading = false;
                s_IsVideoLoaded = true;
            });
        }

        // onClosed(true): watched to the end
        public static void ShowVideo(string placement, Action<bool> onClosed)
        {
            bool isLoaded = s_IsVideoLoaded;
            s_IsVideoLoaded = false;
            NextFrame(() => onClosed(isLoaded));
        }

        // onClosed(true): shown
        public static void ShowInterstitial(string placement, Action<bool> onClosed)
        {
            NextFrame(() => onClosed(IsInit));
        }

        public static void ShowNative(int posY, Action<bool> onShown)
        {
            NextFrame(() => onShown?.Invoke(IsInit));
        }

        public static void CloseNative()
        {
        }

        public static void ReportEvent(string eventName, string value)
        {
        }

        public static void ClearBadge()
        {
        }

        private static void NextFrame(Action action)
        {
            int frame = Time.frameCount;
            Action<float> step = null;
            step = deltaTime =>
            {
                if (Time.frameCount == frame)
                {
                    return;
                }
                PlayerLoop.Updating -= step;
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            };
            PlayerLoop.Updating += step;
        }
    }
}
