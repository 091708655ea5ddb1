/*
 * Extension helpers for RectTransform: placing the anchor and pivot on an edge or the centre,
 * greying every image under a node, and setting a horizontal progress bar's width.
 */
namespace com.bribevex.SDK
{
    using UnityEngine;
    using UnityEngine.UI;

    public static class RectTransformHelper
    {
        /// <summary>
        /// SetAnchor uses the declaration order as a number, so reordering the members moves the
        /// anchors.
        /// </summary>
        public enum HorizontalAnchorType
        {
            Left,
            Center,
            Right,
        }

        public enum VerticalAnchorType
        {
            Bottom,
            Middle,
            Top,
        }

        /// <summary>
        /// 锚点和轴心设到指定的边或中心
        /// </summary>
        public static void SetAnchor(this RectTransform rectTransform, HorizontalAnchorType horizontal, VerticalAnchorType vertical)
        {
            // The enum values 0, 1 and 2 become 0, 0.5 and 1; Right with Top gives (1, 1). The
            // anchors and pivot share this value, so the rect sits against that corner.
            Vector2 anchor = new Vector2((int)horizontal * 0.5f, (int)vertical * 0.5f);
            rectTransform.anchorMin = anchor;
            rectTransform.anchorMax = anchor;
            rectTransform.pivot = anchor;
        }

        /// <summary>
        /// 节点下所有图片置灰或恢复
        /// </summary>
        public static void MakeGrey(this RectTransform rectTransform, bool isGrey)
        {
            if(null == rectTransform)
            {
                return;
            }
            // Passing true includes inactive children, so hidden images are greyed as well.
            foreach(Image image in rectTransform.GetComponentsInChildren<Image>(true))
            {
                image.MakeGrey(isGrey);
            }
        }

        /// <summary>
        /// 横向进度条：宽度为 maxLength * pre / max（限制在0..maxLength）
        /// </summary>
        public static void SetProgress(this RectTransform rectTransform, float pre, float max, float maxLength)
        {
            if(null == rectTransform)
            {
                return;
            }
            // A max of zero or less gives an empty bar instead of a division by zero. Example: pre
            // 30, max 120 and maxLength 200 give a width of 50, and a pre above max is clamped to
            // 200; the height is kept.
            float width = max > 0 ? Mathf.Clamp(maxLength * pre / max, 0, maxLength) : 0;
            rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
        }
    }
}
