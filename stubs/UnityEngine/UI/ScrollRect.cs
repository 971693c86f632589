// Part of the stand-in for the Unity engine: UnityEngine.UI.ScrollRect, scroll position kept in the content's anchored position, no inertia.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// No dragging, wheel scrolling, inertia, elasticity or clamping happens in this stub, and the
    /// scrollbar properties are not linked to the content. In Unity the ScrollRect moves the
    /// content itself and drives its scrollbars. Here movementType, elasticity, inertia,
    /// decelerationRate and scrollSensitivity are only stored.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        public enum ScrollbarVisibility { Permanent = 0, AutoHide = 1, AutoHideAndExpandViewport = 2 }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        // Serialized (as the engine serializes them) so that a missing content or viewport gets a blank stand-in.
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [SerializeField] private RectTransform m_Viewport;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
        public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
        public Vector2 velocity { get; set; }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged ?? (m_OnValueChanged = new ScrollRectEvent()); }
            set { m_OnValueChanged = value; }
        }

        public void StopMovement() { velocity = Vector2.zero; }

        private RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        // How far the content reaches beyond the view along an axis (0 when it fits).
        private float Hidden(int axis)
        {
            var view = viewRect;
            if (m_Content == null || view == null) return 0f;
            float c = axis == 0 ? m_Content.rect.width : m_Content.rect.height;
            float v = axis == 0 ? view.rect.width : view.rect.height;
            return Math.Max(0f, c - v);
        }

        // Content anchored at the top left: 0 is the left edge, and 1 the top edge vertically (as in Unity).
        public float horizontalNormalizedPosition
        {
            get
            {
                float hidden = Hidden(0);
                return hidden <= 0f ? 0f : -m_Content.anchoredPosition.x / hidden;
            }
            set { SetNormalized(0, value); }
        }

        public float verticalNormalizedPosition
        {
            get
            {
                float hidden = Hidden(1);
                return hidden <= 0f ? 1f : 1f - m_Content.anchoredPosition.y / hidden;
            }
            set { SetNormalized(1, value); }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalized(0, value.x); SetNormalized(1, value.y); }
        }

        private void SetNormalized(int axis, float value)
        {
            if (m_Content == null) return;
            float hidden = Hidden(axis);
            Vector2 pos = m_Content.anchoredPosition;
            Vector2 old = pos;
            if (axis == 0) pos.x = -value * hidden;
            else pos.y = (1f - value) * hidden;
            if (pos == old) return;
            m_Content.anchoredPosition = pos;
            // onValueChanged fires at once inside the setter here, while Unity raises it from
            // LateUpdate after the content has moved.
            onValueChanged.Invoke(normalizedPosition);
        }
    }
}
