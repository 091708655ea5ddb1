// Stand-in for UnityEngine.EventSystems (Unity's engine is not available here): the pointer
// events the host sends to objects (EngineHost.Click and Drag) and the handlers that take them.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public Vector2 delta;
        public Camera pressEventCamera;
        public GameObject pointerPress;
        public bool dragging;
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; private set; }

        /// <summary>
        /// With no OnDisable here, current keeps the last enabled event system even after it is
        /// disabled or destroyed, unlike Unity.
        /// </summary>
        private void OnEnable()
        {
            current = this;
        }
    }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsDestroyed()
        {
            return this == null;
        }
    }
}
