/*
 * Turns pointer presses, releases and drags on this object into five UnityEvents set in the
 * inspector. Start finds the EventTrigger on the same GameObject and adds one entry per event
 * type, each wired to a private handler that invokes the matching UnityEvent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonMultiEvent : MonoBehaviour {
	/// <summary>
	/// Start reads this without a check, so a GameObject with no EventTrigger throws there.
	/// </summary>
	private EventTrigger m_EventTrigger;

	public UnityEvent EvtBtnDown;
	public UnityEvent EvtBtnUp;
	public UnityEvent EvtBtnStartDrag;
	/// <summary>
	/// The only event that passes data: listeners receive the drag's PointerEventData.
	/// </summary>
	public UnityEvent<PointerEventData> EvtBtnDrag;
	public UnityEvent EvtBtnEndDrag;

	/// <summary>
	/// Entries are appended, so triggers already set on the EventTrigger stay and still fire.
	/// </summary>
	void Start() {
		m_EventTrigger = this.gameObject.GetComponent<EventTrigger>();

		EventTrigger.Entry _pointDown = new EventTrigger.Entry();
		_pointDown.eventID = EventTriggerType.PointerDown;
		_pointDown.callback.AddListener( this.onDown );
		m_EventTrigger.triggers.Add(_pointDown);

		EventTrigger.Entry _pointUp = new EventTrigger.Entry();
		_pointUp.eventID = EventTriggerType.PointerUp;
		_pointUp.callback.AddListener( this.onUp );
		m_EventTrigger.triggers.Add(_pointUp);

		EventTrigger.Entry _pointBeginDrag = new EventTrigger.Entry();
		_pointBeginDrag.eventID = EventTriggerType.BeginDrag;
		_pointBeginDrag.callback.AddListener( this.onStartDrag );
		m_EventTrigger.triggers.Add(_pointBeginDrag);

		EventTrigger.Entry _pointEndDrag = new EventTrigger.Entry();
		_pointEndDrag.eventID = EventTriggerType.EndDrag;
		_pointEndDrag.callback.AddListener( this.onEndDrag );
		m_EventTrigger.triggers.Add(_pointEndDrag);

		EventTrigger.Entry _pointDrag = new EventTrigger.Entry();
		_pointDrag.eventID = EventTriggerType.Drag;
		_pointDrag.callback.AddListener( this.onDrag );
		m_EventTrigger.triggers.Add(_pointDrag);
	}

	void onDown(BaseEventData data) {
		EvtBtnDown.Invoke();
	}

	void onUp(BaseEventData data) {
		EvtBtnUp.Invoke();
	}

	void onStartDrag(BaseEventData data) {
		EvtBtnStartDrag.Invoke();
	}

	void onEndDrag(BaseEventData data) {
		EvtBtnEndDrag.Invoke();
	}

	/// <summary>
	/// The cast holds because EventTrigger raises Drag with PointerEventData.
	/// </summary>
	void onDrag( BaseEventData data ) {
		if (EvtBtnDrag != null) {
			EvtBtnDrag.Invoke((PointerEventData)data);
		}
	}
}
