/*
 * Converts world positions to screen pixels or to positions within a parent RectTransform, and
 * converts screen coordinates to top-left GUI coordinates. Both world conversions go through the
 * camera's viewport point. When that point lies behind the camera, they return false and leave the
 * output at zero.
 */
namespace com.bribevex.SDK
{
    using UnityEngine;
    using UnityEngine.UI;

    using com.bribevex.Common;

    public static class PositionHelper
    {
        public static bool WorldToScreenPoint(this Camera camera, Vector3 worldPosition, out Vector2 screenPosition)
        {
            screenPosition = Vector2.zero;

            var viewPortPoint = camera.WorldToViewportPoint(worldPosition);
            if(viewPortPoint.z < 0)
            {
                return false;
            }
            LogManager.LogWarning("viewportPoint", viewPortPoint);

            // Scales the 0..1 viewport point by screen size, so (0.5, 0.25) on 1920x1080 gives
            // (960, 270).
            screenPosition.x = Screen.width / 1 * viewPortPoint.x;
            screenPosition.y = Screen.height / 1 * viewPortPoint.y;
            LogManager.LogWarning("screenPosition", screenPosition);

            return true;
        }

        public static bool WorldToUIPosition(this Camera camera, Vector3 worldPosition, RectTransform parentRectTransform, out Vector2 canvasPosition)
        {
            canvasPosition = Vector2.zero;
            var viewPortPoint = camera.WorldToViewportPoint(worldPosition);
            if(viewPortPoint.z < 0)
            {
                return false;
            }

            var width = parentRectTransform.sizeDelta.x;
            var height = parentRectTransform.sizeDelta.y;

            // The result uses a bottom-left origin in the parent's sizeDelta units, which equal
            // its real size only when its anchors are not stretched.
            canvasPosition = new Vector2(viewPortPoint.x * width, viewPortPoint.y * height);
            return true;
        }

        public static Vector2 ScreenToGUIPosition(Vector2 screenPosition)
        {
            // Flips y for GUI's top-left origin: y 100 on a 1080-high screen becomes 980.
            return new Vector2(screenPosition.x, Screen.height - screenPosition.y);
        }
    }
}
