// Part of the stand-in for the Unity engine: Canvas, RenderMode, CanvasGroup, CanvasRenderer and RectTransformUtility (screen-space overlay geometry).
using System;

namespace UnityEngine
{
    // What a graphic is drawn through: it keeps the alpha it is given.
    public sealed class CanvasRenderer : Component
    {
        /// <summary>
        /// Canvas geometry here is that of a screen-space overlay covering the whole screen,
        /// whatever renderMode says. RectTransformUtility maps screen points straight to world
        /// points when no camera is given, and CanvasRenderer only stores the alpha it is handed.
        /// </summary>
        private float m_Alpha = 1f;

        public void SetAlpha(float alpha) { m_Alpha = alpha; }
        public float GetAlpha() { return m_Alpha; }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public float planeDistance { get; set; } = 100f;
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int targetDisplay { get; set; }
        /// <summary>
        /// Fixed at 0 here, whereas Unity reports the canvas's actual place in its rendering order.
        /// </summary>
        public int renderOrder { get { return 0; } }

        public bool isRootCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }

        // The outermost Canvas above (or this one).
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }

        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        /// <summary>
        /// Does nothing here, whereas Unity rebuilds pending layouts and graphics before returning.
        /// </summary>
        public static void ForceUpdateCanvases() { }

        // The pixel rect a screen-space canvas covers by default: the whole screen.
        public static Rect GetDefaultCanvasPixelRect() { return new Rect(0f, 0f, Screen.width, Screen.height); }
    }

    public sealed class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Math.Clamp(value, 0f, 1f); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return blocksRaycasts; }
    }

    // Screen points and world points coincide for a screen-space overlay canvas (camera null);
    // with a camera, the camera's own conversions are used.
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            Vector3 p = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(p.x, p.y);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            if (rect == null) return false;
            if (cam == null)
            {
                worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
                return true;
            }
            var camT = cam.transform;
            float depth = Vector3.Dot(rect.position - camT.position, camT.forward);
            if (depth <= 0f) return false;
            worldPoint = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, depth));
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            Vector3 local = rect.InverseTransformPoint(world);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local) && rect.rect.Contains(local);
        }

        // The rect in its own local space; a pixel of an unscaled overlay canvas is one unit, so nothing snaps.
        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas)
        {
            return rectTransform != null ? rectTransform.rect : new Rect();
        }

        // The same, against a pixel rect instead of a canvas.
        public static Rect PixelAdjustRect(RectTransform rectTransform, Rect pixelRect)
        {
            return rectTransform != null ? rectTransform.rect : new Rect();
        }

        /// <summary>
        /// Returns the point unchanged, whereas Unity snaps it to whole pixels on pixel-perfect
        /// canvases.
        /// </summary>
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) { return point; }
    }
}
