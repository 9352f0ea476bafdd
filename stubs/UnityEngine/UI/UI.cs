// Stand-in for Unity's UI (UnityEngine.UI) and UnityEvent: the components keep their state for a screen dump,
// and Button delivers clicks to its listeners (set in code or in a prefab).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        [Serializable]
        class PersistentCall
        {
            public Object target;
            public string method;
        }

        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void AddPersistentListener(Object target, string method)
        {
            m_PersistentCalls.Add(new PersistentCall { target = target, method = method });
        }

        protected void InvokePersistent()
        {
            foreach (var call in m_PersistentCalls)
            {
                if (call.target != null)
                {
                    // Only parameterless methods are found, unlike Unity, whose persistent calls
                    // can also pass an argument set in the inspector.
                    MethodInfo method = call.target.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    method.Invoke(call.target, null);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (var call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] public Type type;
        [SerializeField] public FillMethod fillMethod;
        [SerializeField] public int fillOrigin;
        [SerializeField] public float fillAmount = 1;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] public int fontSize = 14;
        [SerializeField] public TextAnchor alignment;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Selectable : Behaviour
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] SpriteState m_SpriteState;
        [SerializeField] Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public SpriteState spriteState
        {
            get { return m_SpriteState; }
            set { m_SpriteState = value; }
        }

        public Image image
        {
            get { return (m_TargetGraphic as Image) ?? GetComponent<Image>(); }
            set { m_TargetGraphic = value; }
        }

        /// <summary>Interactable, and no CanvasGroup above turns interaction off.</summary>
        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable)
                {
                    return false;
                }
            }
            return m_Interactable;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : Events.UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The event data is ignored, so any pointer button clicks; Unity's Button acts only on
            // the left button.
            if (isActiveAndEnabled && IsInteractable())
            {
                m_OnClick.Invoke();
            }
        }
    }

    public class Slider : Selectable
    {
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1;
        [SerializeField] float m_Value;

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }

        public float value
        {
            get { return m_Value; }
            // This only clamps: Unity's Slider also rounds when wholeNumbers is set and raises
            // onValueChanged, neither of which this stub has.
            set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); }
        }
    }

    public class CanvasScaler : Behaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }

        [SerializeField] public ScaleMode uiScaleMode;
        [SerializeField] public Vector2 referenceResolution = new Vector2(800, 600);
    }

    public class GraphicRaycaster : Behaviour { }
}
