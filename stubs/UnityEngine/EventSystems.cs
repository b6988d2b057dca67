// Stand-in for UnityEngine.EventSystems: pointer event data, the handler interfaces,
// EventTrigger with its entries, and the current selection.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public GameObject pointerPress { get; set; }
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    /// <summary>
    /// The drag interfaces declare no methods, so EventTrigger entries for BeginDrag, Drag and
    /// EndDrag are never run here, whereas Unity's interfaces declare OnBeginDrag, OnDrag and
    /// OnEndDrag.
    /// </summary>
    public interface IBeginDragHandler : IEventSystemHandler { }
    public interface IDragHandler : IEventSystemHandler { }
    public interface IEndDragHandler : IEventSystemHandler { }

    public enum EventTriggerType { PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, BeginDrag = 13, EndDrag = 14 }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> m_Delegates;
        public List<Entry> triggers { get { return m_Delegates ?? (m_Delegates = new List<Entry>()); } set { m_Delegates = value; } }

        private void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (Entry e in triggers.ToArray()) if (e.eventID == id) e.callback.Invoke(data);
        }
        public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
    }

    public class EventSystem : MonoBehaviour
    {
        private static EventSystem current_;
        /// <summary>The scene's event system; made on first use, since every UI scene has one.</summary>
        public static EventSystem current
        {
            get
            {
                // Unity gives null here when no EventSystem is enabled.
                if (current_ == null) current_ = new GameObject("EventSystem").AddComponent<EventSystem>();
                return current_;
            }
            set { current_ = value; }
        }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}
