// Stand-in for UnityEngine.UI: each control holds its value and fires its events.
// Nothing draws. A click reaches a control through its pointer handler, as Unity's event system does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        /// <summary>
        /// This stub leaves the body empty. Unity resizes the graphic's RectTransform here to its
        /// sprite's or texture's native size.
        /// </summary>
        public virtual void SetNativeSize() { }
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        private float _fillAmount = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        private string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Disabled = 4 }
        private bool _interactable = true;
        public bool interactable
        {
            get { return _interactable; }
            set { _interactable = value; DoStateTransition(value ? SelectionState.Normal : SelectionState.Disabled, false); }
        }
        public Graphic targetGraphic { get; set; }
        public SpriteState spriteState { get; set; }
        /// <summary>The target graphic; unset, it is the Image beside the control, as Unity sets it when the control is added.</summary>
        public Image image { get { if (targetGraphic == null) targetGraphic = GetComponent<Image>(); return targetGraphic as Image; } set { targetGraphic = value; } }
        public virtual bool IsInteractable() { return _interactable; }
        /// <summary>
        /// This stub leaves the body empty, so pressed, normal and disabled states change nothing.
        /// Unity swaps the target graphic's colour, sprite or animation here.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
        public virtual void OnPointerDown(PointerEventData eventData) { if (IsInteractable()) DoStateTransition(SelectionState.Pressed, false); }
        public virtual void OnPointerUp(PointerEventData eventData) { if (IsInteractable()) DoStateTransition(SelectionState.Normal, false); }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        private bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

        private void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (notify) onValueChanged.Invoke(m_IsOn);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard = 0, IntegerNumber = 2 }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        private string m_Text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public ContentType contentType { get; set; }
        public Text textComponent { get; set; }
        public bool isFocused { get; private set; }
        public bool readOnly { get; set; }

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(m_Text);
            }
        }

        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_Text); } }
        public void OnSelect(EventSystems.BaseEventData eventData) { isFocused = true; }
        /// <summary>
        /// This stub leaves the body empty. Unity moves the caret to the end of the text here,
        /// selecting up to it when shift is true.
        /// </summary>
        public void MoveTextEnd(bool shift) { }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        private Vector2 m_Normalized = new Vector2(0, 1);
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 normalizedPosition { get { return m_Normalized; } set { m_Normalized = value; onValueChanged.Invoke(value); } }
        public float verticalNormalizedPosition { get { return m_Normalized.y; } set { normalizedPosition = new Vector2(m_Normalized.x, value); } }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        /// <summary>
        /// This stub leaves the body empty, so a click never opens the list. Unity's Dropdown shows
        /// its options here when it is active and interactable.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }
    public class GridLayoutGroup : LayoutGroup
    {
    }
}

namespace UnityEngine
{
}
