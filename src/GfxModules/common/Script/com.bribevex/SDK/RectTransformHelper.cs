namespace com.bribevex.SDK
{
    using UnityEngine;
    using UnityEngine.UI;

    public static class RectTransformHelper
    {
        /// <summary>
        /// 节点下所有图片置灰或恢复
        /// </summary>
        public static void MakeGrey(this RectTransform rectTransform, bool isGrey)
        {
            if(null == rectTransform)
            {
                return;
            }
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
            float width = max > 0 ? Mathf.Clamp(maxLength * pre / max, 0, maxLength) : 0;
            rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
        }
    }
}
