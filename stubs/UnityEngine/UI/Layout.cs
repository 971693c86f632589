// Part of the stand-in for the Unity engine: UnityEngine.UI layout and canvas helpers (LayoutGroup, GridLayoutGroup, LayoutUtility, LayoutRebuilder, CanvasScaler, GraphicRaycaster); sizes are read, nothing is arranged.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        private RectOffset m_Padding;
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public RectOffset padding { get { return m_Padding ?? (m_Padding = new RectOffset()); } set { m_Padding = value; } }
        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // The active children that take part in the layout.
        protected int ActiveChildCount()
        {
            int n = 0;
            for (int i = 0; i < transform.childCount; i++)
                if (transform.GetChild(i).gameObject.activeSelf) n++;
            return n;
        }

        public virtual float minWidth { get { return padding.horizontal; } }
        public virtual float minHeight { get { return padding.vertical; } }
        public virtual float preferredWidth { get { return minWidth; } }
        public virtual float preferredHeight { get { return minHeight; } }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        [SerializeField] private Corner m_StartCorner = Corner.UpperLeft;
        [SerializeField] private Axis m_StartAxis = Axis.Horizontal;
        [SerializeField] private Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] private Vector2 m_Spacing = Vector2.zero;
        [SerializeField] private Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] private int m_ConstraintCount = 2;

        public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; } }
        public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; } }
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Math.Max(1, value); } }

        private int Columns(bool forMin)
        {
            int n = ActiveChildCount();
            if (m_Constraint == Constraint.FixedColumnCount) return m_ConstraintCount;
            if (m_Constraint == Constraint.FixedRowCount) return Math.Max(1, (n + m_ConstraintCount - 1) / m_ConstraintCount);
            return forMin ? 1 : Math.Max(1, (int)Math.Ceiling(Math.Sqrt(n)));
        }

        private float Span(int cells, float cell, float space) { return cells <= 0 ? 0f : cells * cell + (cells - 1) * space; }

        public override float minWidth { get { return padding.horizontal + Span(Columns(true), m_CellSize.x, m_Spacing.x); } }
        public override float preferredWidth { get { return padding.horizontal + Span(Columns(false), m_CellSize.x, m_Spacing.x); } }
        public override float preferredHeight
        {
            get
            {
                int n = ActiveChildCount(), cols = Columns(false);
                // Rows follow the preferred column count here, while Unity's flexible grid counts
                // the columns that fit in the rect's current width. With 5 children and no
                // constraint, cols is ceil(sqrt 5) = 3, so rows is (5 + 2) / 3 = 2.
                int rows = m_Constraint == Constraint.FixedRowCount ? m_ConstraintCount : (n + cols - 1) / cols;
                return padding.vertical + Span(rows, m_CellSize.y, m_Spacing.y);
            }
        }
        public override float minHeight { get { return preferredHeight; } }
    }

    // Sizes as the layout system reports them: a Text's or layout group's own values, else the rect's size.
    public static class LayoutUtility
    {
        public static float GetMinWidth(RectTransform rect) { return Get(rect, 0, true); }
        public static float GetMinHeight(RectTransform rect) { return Get(rect, 1, true); }
        public static float GetPreferredWidth(RectTransform rect) { return Get(rect, 0, false); }
        public static float GetPreferredHeight(RectTransform rect) { return Get(rect, 1, false); }
        /// <summary>
        /// Always 0 here, while Unity reports the largest flexible size that the rect's layout
        /// elements give.
        /// </summary>
        public static float GetFlexibleWidth(RectTransform rect) { return 0f; }
        public static float GetFlexibleHeight(RectTransform rect) { return 0f; }

        private static float Get(RectTransform rect, int axis, bool min)
        {
            if (rect == null) return 0f;
            var group = rect.GetComponent<LayoutGroup>();
            if (group != null && group.enabled)
                return axis == 0 ? (min ? group.minWidth : group.preferredWidth) : (min ? group.minHeight : group.preferredHeight);
            var text = rect.GetComponent<Text>();
            if (text != null && text.enabled)
                return min ? 0f : (axis == 0 ? text.preferredWidth : text.preferredHeight);
            // A rect with no enabled group or Text reports its own size as preferred here. Unity's
            // utility gives 0 when no layout element is on the rect, and it also reads other
            // elements such as Image and LayoutElement, which this stub skips.
            if (min) return 0f;
            return axis == 0 ? rect.rect.width : rect.rect.height;
        }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }

        [SerializeField] private ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] private float m_ScaleFactor = 1f;
        [SerializeField] private float m_ReferencePixelsPerUnit = 100f;
        [SerializeField] private Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField] private ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField] private float m_MatchWidthOrHeight;

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }
        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = Math.Max(0.01f, value); } }
        public float referencePixelsPerUnit { get { return m_ReferencePixelsPerUnit; } set { m_ReferencePixelsPerUnit = value; } }
        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public ScreenMatchMode screenMatchMode { get { return m_ScreenMatchMode; } set { m_ScreenMatchMode = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }

        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; } = BlockingObjects.None;

        // No camera for an overlay canvas; the canvas's camera otherwise.
        public override Camera eventCamera
        {
            get
            {
                var canvas = GetComponent<Canvas>();
                if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay) return null;
                if (canvas.renderMode == RenderMode.ScreenSpaceCamera && canvas.worldCamera == null) return null;
                return canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
            }
        }
    }
}
