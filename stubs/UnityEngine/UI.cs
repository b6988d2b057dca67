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
        public bool raycastTarget { get; set; } = true;
        public virtual Material material { get; set; }
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; color = c; }
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
        public virtual void SetNativeSize() { }
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
        public virtual void SetAllDirty() { }
    }

    public class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
        private float _fillAmount = 1f;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public int fillOrigin { get; set; }
        public bool fillClockwise { get; set; } = true;
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

    public class Text : MaskableGraphic
    {
        private string _text = "";
        public virtual string text { get { return _text; } set { _text = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        /// <summary>A width from the character count, as no font is measured.</summary>
        public float preferredWidth { get { return _text.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize * (1 + _text.Count(c => c == '\n')); } }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }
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
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
        public virtual void OnPointerDown(PointerEventData eventData) { if (IsInteractable()) DoStateTransition(SelectionState.Pressed, false); }
        public virtual void OnPointerUp(PointerEventData eventData) { if (IsInteractable()) DoStateTransition(SelectionState.Normal, false); }
        public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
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
        public enum ToggleTransition { None = 0, Fade = 1 }
        private bool m_IsOn;
        private ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic { get; set; }
        public ToggleTransition toggleTransition { get; set; }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group?.UnregisterToggle(this);
                m_Group = value;
                if (value != null) { value.RegisterToggle(this); if (m_IsOn) value.NotifyToggleOn(this); }
            }
        }

        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

        private void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && value) m_Group.NotifyToggleOn(this, notify);
            if (notify) onValueChanged.Invoke(m_IsOn);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            if (m_IsOn && m_Group != null && !m_Group.allowSwitchOff && m_Group.ActiveToggles().Count() <= 1) return;
            isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        private readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        public void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        public void UnregisterToggle(Toggle t) { toggles.Remove(t); }
        public void NotifyToggleOn(Toggle t) { NotifyToggleOn(t, true); }
        public void NotifyToggleOn(Toggle t, bool sendCallback)
        {
            foreach (Toggle o in toggles.ToArray())
                if (o != t)
                {
                    if (sendCallback) o.isOn = false; else o.SetIsOnWithoutNotify(false);
                }
        }
        public void SetAllTogglesOff() { foreach (Toggle t in toggles.ToArray()) t.isOn = false; }
        public bool AnyTogglesOn() { return toggles.Any(t => t.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t.isOn); }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        private string m_Text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public ContentType contentType { get; set; }
        public InputType inputType { get; set; }
        public LineType lineType { get; set; }
        public int characterLimit { get; set; }
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public bool isFocused { get; private set; }
        public bool readOnly { get; set; }

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == m_Text) return;
                m_Text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(m_Text);
            }
        }

        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_Text); } }
        public override void Select() { base.Select(); isFocused = true; }
        public void OnSelect(EventSystems.BaseEventData eventData) { isFocused = true; }
        public void MoveTextEnd(bool shift) { }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        private float m_Value;
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float size { get; set; } = 0.2f;
        public int numberOfSteps { get; set; }
        public float value { get { return m_Value; } set { float v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); } }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        private float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        private Vector2 m_Normalized = new Vector2(0, 1);
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public bool inertia { get; set; } = true;
        public MovementType movementType { get; set; }
        public Vector2 velocity { get; set; }
        public float scrollSensitivity { get; set; } = 1f;
        public Scrollbar verticalScrollbar { get; set; }
        public Scrollbar horizontalScrollbar { get; set; }
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 normalizedPosition { get { return m_Normalized; } set { m_Normalized = value; onValueChanged.Invoke(value); } }
        public float verticalNormalizedPosition { get { return m_Normalized.y; } set { normalizedPosition = new Vector2(m_Normalized.x, value); } }
        public float horizontalNormalizedPosition { get { return m_Normalized.x; } set { normalizedPosition = new Vector2(value, m_Normalized.y); } }
        public void StopMovement() { velocity = Vector2.zero; }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        private int m_Value;
        private List<OptionData> m_Options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public Text captionText { get; set; }
        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }
        public int value
        {
            get { return m_Value; }
            set
            {
                int v = m_Options.Count == 0 ? 0 : Mathf.Clamp(value, 0, m_Options.Count - 1);
                if (v == m_Value) return;
                m_Value = v;
                RefreshShownValue();
                onValueChanged.Invoke(v);
            }
        }
        public void SetValueWithoutNotify(int input) { m_Value = input; RefreshShownValue(); }
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }
        public void AddOptions(List<string> opts) { m_Options.AddRange(opts.Select(s => new OptionData(s))); RefreshShownValue(); }
        public void AddOptions(List<OptionData> opts) { m_Options.AddRange(opts); RefreshShownValue(); }
        public void RefreshShownValue()
        {
            if (captionText != null) captionText.text = m_Value < m_Options.Count ? m_Options[m_Value].text : "";
        }
        public virtual void OnPointerClick(PointerEventData eventData) { }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
        public TextAnchor childAlignment { get; set; }
    }
    public class RectOffset
    {
        public int left, right, top, bottom;
    }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
    }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class ContentSizeFitter : UIBehaviour { }
    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
        public bool ignoreLayout { get; set; }
    }
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }
    public class Mask : UIBehaviour { public bool showMaskGraphic { get; set; } = true; }
    public class Shadow : UIBehaviour { public Color effectColor { get; set; } = Color.black; }
    public class Outline : Shadow { }
    public class CanvasScaler : UIBehaviour { }
}

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public Camera worldCamera { get; set; }
    }
}
