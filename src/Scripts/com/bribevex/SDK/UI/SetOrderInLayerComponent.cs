/*
 * Lifts this object's Canvas just above the nearest Canvas among its ancestors. It copies the
 * sorting layer and adds OrderOffset to the order, so a parent order of 10 with offset 1 gives 11.
 * Nothing changes unless both canvases exist.
 */
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 特效节点的画布排在所在画布之上
    /// </summary>
    public class SetOrderInLayerComponent : MonoBehaviour
    {
        public int OrderOffset = 1;

        public void AutoSet()
        {
            // The search starts at the parent because GetComponentInParent on this object would
            // return its own Canvas.
            Canvas parent = transform.parent == null ? null : transform.parent.GetComponentInParent<Canvas>();
            Canvas canvas = GetComponent<Canvas>();
            if (null == parent || null == canvas)
            {
                return;
            }
            canvas.overrideSorting = true;
            canvas.sortingLayerName = parent.sortingLayerName;
            canvas.sortingOrder = parent.sortingOrder + OrderOffset;
        }
    }
}
