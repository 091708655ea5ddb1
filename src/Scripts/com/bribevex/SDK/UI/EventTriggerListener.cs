/*
 * Forwards EventSystem pointer callbacks on this object to assignable delegates; events arrive
 * only with an EventSystem present and a raycast target on this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 把点击、按下、拖动、抬起转给对应的委托
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// Receives this listener's GameObject and the raw event data.
        /// </summary>
        public delegate void PointerDelegate(GameObject go, PointerEventData eventData);

        public PointerDelegate OnClickDelegate;
        public PointerDelegate OnDownDelegate;
        public PointerDelegate OnUpDelegate;
        /// <summary>
        /// Implementing IDragHandler makes this object the drag target for presses on it, so drags
        /// do not reach a ScrollRect above.
        /// </summary>
        public PointerDelegate OnDragDelegate;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Unassigned delegates are ignored.
            OnClickDelegate?.Invoke(gameObject, eventData);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnDownDelegate?.Invoke(gameObject, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnUpDelegate?.Invoke(gameObject, eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            OnDragDelegate?.Invoke(gameObject, eventData);
        }
    }
}
