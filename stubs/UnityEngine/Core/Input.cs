// Part of the stand-in for the Unity engine: Input, whose keys, mouse and typed text the host sets one frame at a time; Touch and TouchPhase.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_ReleaseNext = new HashSet<KeyCode>();
        static readonly List<KeyValuePair<KeyCode, int>> s_Pending = new List<KeyValuePair<KeyCode, int>>();   // 0 press, 1 hold, 2 release
        static Vector3 s_MousePosition, s_LastMousePosition, s_MouseDelta;
        static Vector2 s_Scroll, s_PendingScroll;
        static string s_InputString = "", s_PendingText = "";

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        public static bool anyKey { get { return s_Held.Count > 0; } }
        public static bool anyKeyDown { get { return s_Down.Count > 0; } }
        public static string inputString { get { return s_InputString; } }
        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static Vector2 mouseScrollDelta { get { return s_Scroll; } }
        /// <summary>
        /// This is always 0 here because no touches are ever fed in; in Unity it counts the touches
        /// on a touch screen.
        /// </summary>
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index), "Index out of bounds."); }

        /// <summary>
        /// Only these axis names are known here, and any other name gives 0; Unity reads its axes
        /// from the Input Manager and throws an ArgumentException for a name that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Dir(KeyCode.D, KeyCode.RightArrow) - Dir(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Dir(KeyCode.W, KeyCode.UpArrow) - Dir(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return s_MouseDelta.x * 0.1f;
                case "Mouse Y": return s_MouseDelta.y * 0.1f;
                case "Mouse ScrollWheel": return s_Scroll.y * 0.1f;
                default: return 0f;
            }
        }

        /// <summary>
        /// This returns the raw value here; Unity smooths keyboard-driven axes over frames using
        /// their sensitivity and gravity settings.
        /// </summary>
        public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

        static float Dir(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1f : 0f; }

        public static void ResetInputAxes()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_ReleaseNext.Clear();
            s_MouseDelta = Vector3.zero;
            s_Scroll = Vector2.zero;
        }

        // ---- fed by the host ----
        internal static void Press(KeyCode key) { s_Pending.Add(new KeyValuePair<KeyCode, int>(key, 0)); }
        internal static void Hold(KeyCode key, bool held) { s_Pending.Add(new KeyValuePair<KeyCode, int>(key, held ? 1 : 2)); }
        internal static void SetMouse(Vector2 p) { s_MousePosition = new Vector3(p.x, p.y, 0f); }
        internal static void Type(string s) { s_PendingText += s ?? ""; }
        internal static void Scroll(float y) { s_PendingScroll += new Vector2(0f, y); }

        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            foreach (KeyCode k in s_ReleaseNext) if (s_Held.Remove(k)) s_Up.Add(k);
            s_ReleaseNext.Clear();
            foreach (var p in s_Pending)
            {
                KeyCode k = p.Key;
                if (p.Value == 2) { if (s_Held.Remove(k)) s_Up.Add(k); continue; }
                if (s_Held.Add(k)) s_Down.Add(k);
                if (p.Value == 0) s_ReleaseNext.Add(k);
            }
            s_Pending.Clear();
            s_InputString = s_PendingText;
            s_PendingText = "";
            s_Scroll = s_PendingScroll;
            s_PendingScroll = Vector2.zero;
            s_MouseDelta = s_MousePosition - s_LastMousePosition;
            s_LastMousePosition = s_MousePosition;
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            s_InputString = "";
            s_Scroll = Vector2.zero;
            s_MouseDelta = Vector3.zero;
        }

        internal static void Reset()
        {
            ResetInputAxes();
            s_Pending.Clear();
            s_MousePosition = s_LastMousePosition = Vector3.zero;
            s_PendingScroll = Vector2.zero;
            s_InputString = s_PendingText = "";
        }
    }
}
