// Stand-in for the Unity engine: UnityEngine.UI controls (Selectable, Button, Toggle, ToggleGroup,
// Slider, Scrollbar, ScrollRect, InputField, Dropdown). They keep the state the game sets and fire
// their events as the engine does. There is no input: a test clicks a Button by onClick.Invoke()
// and drags a ScrollRect through its drag handlers.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }

        /// <summary>False when this control or an enabled CanvasGroup on it or a parent is not interactable.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled && !g.interactable) return false;
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>Setting a new value fires onValueChanged.</summary>
        public bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(m_IsOn); } }
    }

    /// <summary>Groups toggles in a scene; nothing here assigns toggles to it.</summary>
    public class ToggleGroup : UIBehaviour { }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private RectTransform m_HandleRect;
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform handleRect { get { return m_HandleRect; } set { m_HandleRect = value; } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        /// <summary>Changing a bound re-clamps the value (firing onValueChanged if it moves).</summary>
        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }

        /// <summary>Kept within minValue..maxValue; a change fires onValueChanged.</summary>
        public virtual float value { get { return m_Value; } set { Set(value); } }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_Value == v) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField] private float m_Value;
        /// <summary>Position of the handle, kept within 0..1.</summary>
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }

    /// <summary>
    /// Scrolls its content inside the view (the content's parent rect), measured as the engine does:
    /// a normalized position of 0 shows the content's left or bottom edge, 1 its right or top edge.
    /// A drag moves the content with the pointer along the enabled axes, within that range; an axis
    /// whose content fits in the view does not move. There is no inertia or elastic overshoot.
    /// </summary>
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private bool m_Dragging;
        private Vector2 m_PointerStart;
        private Vector2 m_ContentStart;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        // A scroll view always has its content assigned in the scene; with no scene here, one left
        // unassigned (as on a placeholder) is an empty child named Content.
        protected virtual void Awake()
        {
            if (m_Content != null) return;
            var go = new GameObject("Content");
            go.transform.SetParent(transform, false);
            m_Content = go.transform as RectTransform;
        }

        RectTransform View { get { return m_Content.parent as RectTransform ?? transform as RectTransform; } }

        static float Normalized(float viewMin, float viewSize, float contentMin, float contentSize)
        {
            float hidden = contentSize - viewSize;
            return hidden > 0 ? (viewMin - contentMin) / hidden : (viewMin > contentMin ? 1f : 0f);
        }

        // The anchored position on one axis that shows normalized position n (kept within 0..1).
        static float Place(float position, float viewMin, float viewSize, float contentRectMin, float contentSize, float n)
        {
            float hidden = contentSize - viewSize;
            return hidden > 0 ? viewMin - Mathf.Clamp01(n) * hidden - contentRectMin : position;
        }

        public Vector2 normalizedPosition
        {
            get
            {
                Rect v = View.rect, c = m_Content.rect;
                Vector2 p = m_Content.anchoredPosition;
                return new Vector2(Normalized(v.xMin, v.width, p.x + c.xMin, c.width), Normalized(v.yMin, v.height, p.y + c.yMin, c.height));
            }
            set
            {
                Rect v = View.rect, c = m_Content.rect;
                Vector2 p = m_Content.anchoredPosition;
                MoveContent(new Vector2(Place(p.x, v.xMin, v.width, c.xMin, c.width, value.x), Place(p.y, v.yMin, v.height, c.yMin, c.height, value.y)));
            }
        }

        public float verticalNormalizedPosition
        {
            get { return normalizedPosition.y; }
            set { normalizedPosition = new Vector2(normalizedPosition.x, value); }
        }

        // Moves the content to an anchored position, kept within the scroll range; a change fires onValueChanged.
        void MoveContent(Vector2 position)
        {
            Rect v = View.rect, c = m_Content.rect;
            Vector2 p = m_Content.anchoredPosition;
            float nx = Normalized(v.xMin, v.width, position.x + c.xMin, c.width), ny = Normalized(v.yMin, v.height, position.y + c.yMin, c.height);
            position = new Vector2(Place(p.x, v.xMin, v.width, c.xMin, c.width, nx), Place(p.y, v.yMin, v.height, c.yMin, c.height, ny));
            if (p == position) return;
            m_Content.anchoredPosition = position;
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        /// <summary>Ends any movement the content has after a drag; with no inertia here nothing moves on its own.</summary>
        public virtual void StopMovement() { }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive() || m_Content == null) return;
            m_Dragging = true;
            m_PointerStart = eventData.position;
            m_ContentStart = m_Content.anchoredPosition;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive() || m_Content == null) return;
            Vector2 p = m_ContentStart + (eventData.position - m_PointerStart);
            if (!m_Horizontal) p.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) p.y = m_Content.anchoredPosition.y;
            MoveContent(p);
        }

        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
    }

    public class InputField : Selectable
    {
        [SerializeField] private string m_Text = string.Empty;
        /// <summary>The typed text; null is kept as empty.</summary>
        public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;
            public OptionData() { }
            public OptionData(string text) { m_Text = text; }
            public string text { get { return m_Text; } set { m_Text = value; } }
        }

        [SerializeField] private Text m_CaptionText;
        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] private int m_Value;

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }
        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }
        /// <summary>The picked option (a player's pick from the list sets it).</summary>
        public int value { get { return m_Value; } set { m_Value = value; RefreshShownValue(); } }

        public void ClearOptions() { m_Options.Clear(); m_Value = 0; RefreshShownValue(); }

        /// <summary>Shows the selected option's text in the caption (empty with no options).</summary>
        public void RefreshShownValue()
        {
            if (m_CaptionText == null) return;
            m_CaptionText.text = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text : string.Empty;
        }
    }
}
