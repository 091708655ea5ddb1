/*
 * Scroll content for a two-dimensional map list. It keeps the last scroll value it was given and
 * passes that value to the parent ScrollRect's change event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 二维滚动（地图）的列表内容
    /// </summary>
    public class UIMapScrollViewContent : UIScrollViewContent
    {
        private Vector2 _scrollbarValue;

        public ScrollRect ScrollRect
        {
            // GetComponentInParent runs on every access; the result is not cached.
            get { return GetComponentInParent<ScrollRect>(); }
        }

        public void SetScrollbarValue(Vector2 value, float changeTime = 0.0f)
        {
            _scrollbarValue = value;
            ScrollRect.onValueChanged.Invoke(value);
        }

        /// <summary>
        /// new hides the base method, so a call made through a UIScrollViewContent reference does
        /// not reach this one.
        /// </summary>
        public new Vector2 GetScrollbarValue()
        {
            return _scrollbarValue;
        }
    }
}
