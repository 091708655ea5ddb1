/*
 * Extension methods that restyle Unity UI Images: tinting, fading, greying through a shared
 * material, resizing a bar to a progress fraction, and filling an image with a blurred capture of
 * the screen. The blur path queues a delayed action, deactivates the given hiden transform while
 * the capture is taken, and then sizes the image to the scaled screen resolution. The grey
 * material is loaded into a static loader, and later calls reuse it once that load has completed.
 */
namespace com.bribevex.SDK
{
    using UnityEngine;
    using UnityEngine.UI;

    using com.bribevex.Common;

    using Context.Game.Scene;
    using Context.UI;

    public static class ImageHelper
    {
        /// <summary>
        /// Shared by every image; MakeGrey reuses its Asset only after IsCompleted is true.
        /// </summary>
        private static RMaterialLoader _uiGreyMaterialLoader;

        public static void SetBlurScreenShot(this Image image, RectTransform hiden)
        {
            // Transparent white hides the image until the capture arrives; when ShowScreenBlur is
            // off, the image stays transparent.
            image.color = Global.ColorTransparencyWhite;
            if(!ManagerMediator.ConfigManager.ClientConfig.ShowScreenBlur)
            {
                return;
            }
            // Clears the "SetBlurScreenShot" task group before queuing a new action under the same
            // group name.
            ManagerMediator.TaskQueueManager.StopGroup("SetBlurScreenShot");
            ManagerMediator.TaskQueueManager.DelayAction(() =>
                                         {
                                             // hiden is deactivated before the capture and
                                             // reactivated in the callback, which keeps it out of
                                             // the blurred screenshot.
                                             hiden.gameObject.SetActiveSilent(false);
                                             ContextEntranceUtils.EntranceRoot.gameObject.TouchComponent<ScreenMonoBehaviourHelper>().CalcScreenShotWithBlur((texture2D) =>
                                                                                                                                                           {
                                                                                                                                                               hiden.gameObject.SetActiveSilent(true);
                                                                                                                                                               var sprite = texture2D.ToSprite();
                                                                                                                                                               if(null != sprite)
                                                                                                                                                               {
                                                                                                                                                                   image.rectTransform.SetAnchor(RectTransformHelper.HorizontalAnchorType.Center, RectTransformHelper.VerticalAnchorType.Middle);
                                                                                                                                                                   // Covers the screen in UI units: a 1920x1080
                                                                                                                                                                   // resolution with UIScreenScale 0.5 gives a 960x540
                                                                                                                                                                   // size around the centered anchor.
                                                                                                                                                                   image.rectTransform.sizeDelta = ManagerMediator.ScreenDevice.CurrentResolution * ManagerMediator.ScreenDevice.UIScreenScale;
                                                                                                                                                                   sprite.name = "BlurScreenShot";
                                                                                                                                                                   image.sprite = sprite;
                                                                                                                                                               }
                    
                                                                                                                                                               // The image is made opaque even when ToSprite
                                                                                                                                                               // returned null, in which case the previous sprite
                                                                                                                                                               // shows.
                                                                                                                                                               image.color = Color.white;
                                                                                                                                                           });
                                         }, () => Singleton<SceneModel>.Instance.IsPreloadComplete && null == Singleton<UIModel>.Instance.GetActiveUI(UIDefine.Name.SceneLoading), "SetBlurScreenShot");
        }

        public static void MakeGrey(this Image image, bool isGrey)
        {
            if(null == image)
            {
                return;
            }
            if(!isGrey)
            {
                image.material = null;
                return;
            }

            if(_uiGreyMaterialLoader != null && _uiGreyMaterialLoader.IsCompleted)
            {
                image.material = _uiGreyMaterialLoader.Asset;
                return;
            }
            // When no loader exists or the previous load has not finished, a new load starts and
            // replaces the cached loader; its callback applies the loaded material to this image.
            _uiGreyMaterialLoader = RSimpleResourceLoader<RMaterialLoader, Material>.Load(PathUtils.UIGreyMaterialResourcePath, (isOK, material) =>
                                                                                                                               {
                                                                                                                                   image.material = material;
                                                                                                                               }, false);
        }

        public static void HalfBlack(this Image image, bool isBlack = true, float power = 0.3f)
        {
            if(null == image)
            {
                return;
            }
            // Replaces the whole color with alpha 1: power 0.3 gives grey 0.7, and false resets
            // the image to opaque white.
            image.color = isBlack ? new Color(1 - power, 1 - power, 1 - power, 1) : Color.white;
        }

        public static void MakeAlpha(this Image image, bool isAlpha = true, float alpha = 0.7f)
        {
            if(null == image)
            {
                return;
            }
            // alpha is the amount removed, so 0.7 leaves a = 0.3; with isAlpha false the color is
            // left unchanged, so this does not undo an earlier fade.
            image.color = isAlpha ? new Color(image.color.r, image.color.g, image.color.b, 1 - alpha) : image.color;
        }

        public static void SetProgress(this Image image, float pre, float max, float maxLength, bool isHorizontal = true)
        {
            if(null == image)
            {
                return;
            }
            if(isHorizontal)
            {
                // Length scales linearly with pre/max: pre 30 of max 120 on a maxLength of 400
                // gives 100. max must be nonzero, and the other axis keeps its current size.
                image.rectTransform.sizeDelta = new Vector2(maxLength / max * pre, image.rectTransform.sizeDelta.y);
                return;
            }
            image.rectTransform.sizeDelta = new Vector2(image.rectTransform.sizeDelta.x, maxLength / max * pre);
        }
    }
}
