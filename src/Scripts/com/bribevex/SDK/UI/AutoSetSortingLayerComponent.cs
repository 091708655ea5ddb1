/*
 * Copies the sorting layer of the nearest canvas above this object onto every canvas on it and
 * below.
 */
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 子画布跟随所在画布的排序层
    /// </summary>
    public class AutoSetSortingLayerComponent : MonoBehaviour
    {
        public void AutoReset()
        {
            // Starts at the parent so a Canvas here is not its own source; with no canvas above,
            // nothing changes.
            Canvas parent = transform.parent == null ? null : transform.parent.GetComponentInParent<Canvas>();
            if (null == parent)
            {
                return;
            }
            foreach (Canvas canvas in GetComponentsInChildren<Canvas>(true))
            {
                canvas.sortingLayerName = parent.sortingLayerName;
            }
        }
    }
}
