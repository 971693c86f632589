// Part of the stand-in for the Unity engine: the driver that plays the user's pointer and keyboard on the UI (clicks, typing) and reads the stand-in screen.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class UIDriver
    {
        // The object the stand-in pointer rests on: the last one clicked, none once the mouse moves to a screen point.
        public static GameObject PointerOver { get; set; }

        // A press of the left mouse button on no UI object clears the selection, as Unity's input module does.
        internal static void PressOnNothing()
        {
            var es = EventSystem.current;
            if (es != null && !IsPointerOverRaycastTarget()) es.SetSelectedGameObject(null);
        }

        // The event system the driver works through; one is made when the scene has none.
        public static EventSystem EnsureEventSystem()
        {
            var es = EventSystem.current;
            if (es != null) return es;
            var go = new GameObject("EventSystem");
            es = go.AddComponent<EventSystem>();
            EventSystem.current = es;
            return es;
        }

        // A left click (or a click of the given button) as the event system delivers it: enter, down, up, click,
        // each to the object or its nearest parent that handles it. True when any handler ran.
        public static bool Click(GameObject go, PointerEventData.InputButton button = PointerEventData.InputButton.Left)
        {
            if (go == null || !go.activeInHierarchy || !BlocksRaycasts(go)) return false;
            var selectable = go.GetComponent<Selectable>();
            if (selectable != null && (!selectable.enabled || !selectable.IsInteractable())) return false;

            var es = EnsureEventSystem();
            PointerOver = go;
            Vector2 pos = ScreenCentre(go);
            var data = new PointerEventData(es)
            {
                button = button,
                position = pos,
                pressPosition = pos,
                delta = Vector2.zero,
                clickCount = 1,
                clickTime = Time.unscaledTime,
                eligibleForClick = true,
                pointerEnter = go,
                rawPointerPress = go,
            };
            data.hovered.Add(go);
            bool ran = false;

            ran |= ExecuteHierarchy<IPointerEnterHandler>(go, h => h.OnPointerEnter(data)) != null;

            // A press moves the selection to the pressed selectable (or clears it), as Unity's input module does.
            var selectTarget = GetEventHandler<ISelectHandler>(go);
            if (es.currentSelectedGameObject != selectTarget) es.SetSelectedGameObject(null, data);

            var press = ExecuteHierarchy<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            ran |= press != null;
            var clickTarget = GetEventHandler<IPointerClickHandler>(go);
            if (press == null) press = clickTarget;
            data.pointerPress = press;
            data.lastPress = press;

            if (press != null) ran |= Execute<IPointerUpHandler>(press, h => h.OnPointerUp(data));
            if (press != null && press == clickTarget && data.eligibleForClick)
                ran |= Execute<IPointerClickHandler>(clickTarget, h => h.OnPointerClick(data));
            data.eligibleForClick = false;
            return ran;
        }

        // Types TEXT into the InputField on the object (or below it) and submits it as the Enter key does; on a
        // Slider, TEXT is the value the user drags it to.
        public static bool Type(GameObject go, string text)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var slider = go.GetComponent<Slider>();
            if (slider != null)
            {
                if (!slider.enabled || !slider.IsInteractable() || !float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value)) return false;
                slider.value = value;
                return true;
            }
            var field = go.GetComponent<InputField>();
            if (field == null) field = go.GetComponentInChildren<InputField>();
            if (field == null || !field.gameObject.activeInHierarchy || !field.enabled || !field.IsInteractable() || field.readOnly) return false;
            var es = EnsureEventSystem();
            PointerOver = field.gameObject;
            es.SetSelectedGameObject(field.gameObject);
            field.ActivateInputField();
            field.text = text ?? string.Empty;
            field.SubmitFromDriver();
            return true;
        }

        // One line "path: text" per active object showing a non-empty Text (or InputField without a label),
        // in hierarchy order, with "[name]" above the texts of each window, panel or menu; a line that says so
        // when no text is shown.
        public static string DescribeScreen(IEnumerable<GameObject> roots)
        {
            var sb = new StringBuilder();
            if (roots == null) return string.Empty;
            foreach (var root in roots)
            {
                if (root == null || !root.activeInHierarchy) continue;
                var lines = new List<string>();
                Describe(root.transform, root.name, lines);
                foreach (var l in lines) sb.Append(l).Append('\n');
            }
            return sb.Length > 0 ? sb.ToString() : "(no text on screen)\n";
        }

        // The object at PATH ("root/child/..." as DescribeScreen prints it), active or not; null when none.
        public static GameObject Find(IEnumerable<GameObject> roots, string path)
        {
            if (roots == null || string.IsNullOrEmpty(path)) return null;
            var parts = path.Trim().Trim('/').Split('/');
            foreach (var root in roots)
            {
                if (root == null || root.name != parts[0]) continue;
                var t = root.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = Child(t, parts[i]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        private static Transform Child(Transform parent, string name)
        {
            Transform inactive = null;
            for (int i = 0; i < parent.childCount; i++)
            {
                var c = parent.GetChild(i);
                if (c.name != name) continue;
                if (c.gameObject.activeSelf) return c;
                if (inactive == null) inactive = c;
            }
            return inactive;
        }

        private static void Describe(Transform t, string path, List<string> lines)
        {
            var go = t.gameObject;
            if (!go.activeSelf || Hidden(go)) return;
            int start = lines.Count;
            string shown = ShownText(go);
            if (!string.IsNullOrEmpty(shown)) lines.Add(path + ": " + shown);
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i);
                // The second and later children of one name are numbered: "name#2", as a path may name them.
                int n = 1;
                for (int j = 0; j < i; j++) if (t.GetChild(j).name == c.name) n++;
                Describe(c, path + "/" + c.name + (n > 1 ? "#" + n : ""), lines);
            }
            if (IsWindow(go)) lines.Insert(start, "[" + go.name + "]");
        }

        // A CanvasGroup at alpha 0 hides its subtree.
        private static bool Hidden(GameObject go)
        {
            var group = go.GetComponent<CanvasGroup>();
            return group != null && group.enabled && group.alpha <= 0f;
        }

        private static string ShownText(GameObject go)
        {
            string s = null;
            var text = go.GetComponent<Text>();
            if (text != null && text.enabled) s = text.supportRichText ? TextGenerator.StripRichText(text.text) : text.text;
            else
            {
                var field = go.GetComponent<InputField>();
                if (field != null && field.enabled && (field.labelIfAny == null || !field.labelIfAny.gameObject.activeInHierarchy)) s = field.text;
            }
            if (string.IsNullOrEmpty(s) || s.Trim().Length == 0) return null;
            return s.Replace("\r", string.Empty).Replace("\n", " | ").Trim();
        }

        private static bool IsWindow(GameObject go)
        {
            string n = go.name;
            // A camera's pose (the game camera's final menu pose) is no window.
            foreach (var c in go.GetComponents<Component>())
                if (c != null && c.GetType().Name.EndsWith("Poser", StringComparison.Ordinal)) return false;
            if (n.EndsWith("Window", StringComparison.Ordinal) || n.EndsWith("Panel", StringComparison.Ordinal) || n.EndsWith("Menu", StringComparison.Ordinal)) return true;
            foreach (var c in go.GetComponents<Component>())
                if (c != null && (c.GetType().Name.EndsWith("Window", StringComparison.Ordinal) || c.GetType().Name.EndsWith("Panel", StringComparison.Ordinal) || c.GetType().Name.EndsWith("Tree", StringComparison.Ordinal) || c.GetType().Name.EndsWith("Dashboard", StringComparison.Ordinal) || c.GetType().Name.EndsWith("Starmap", StringComparison.Ordinal) || c.GetType().Name.EndsWith("Globemap", StringComparison.Ordinal))) return true;
            return false;
        }

        private static Vector2 ScreenCentre(GameObject go)
        {
            var rt = go.transform as RectTransform;
            Vector3 world = rt != null ? rt.TransformPoint(new Vector3(rt.rect.center.x, rt.rect.center.y, 0f)) : go.transform.position;
            return RectTransformUtility.WorldToScreenPoint(null, world);
        }

        // Unity's raycast skips graphics under a CanvasGroup that does not block raycasts.
        private static bool BlocksRaycasts(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group == null || !group.enabled) continue;
                if (!group.blocksRaycasts) return false;
                if (group.ignoreParentGroups) break;
            }
            return true;
        }

        internal static bool IsPointerOverRaycastTarget()
        {
            var go = PointerOver;
            if (go == null || !go.activeInHierarchy || !BlocksRaycasts(go)) return false;
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<Graphic>())
                    if (g != null && g.enabled && g.raycastTarget) return true;
            return false;
        }

        // A component takes events when it is an enabled behaviour on an active object (or not a behaviour).
        private static bool ShouldSend(Component c)
        {
            if (c == null || !(c is IEventSystemHandler)) return false;
            var b = c as Behaviour;
            return b == null || (b.enabled && b.gameObject.activeInHierarchy);
        }

        // Calls the handler on every component of the object that implements T; true when one did.
        internal static bool Execute<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            if (go == null) return false;
            bool ran = false;
            foreach (var c in go.GetComponents<Component>())
            {
                if (!ShouldSend(c) || !(c is T handler)) continue;
                call(handler);
                ran = true;
            }
            return ran;
        }

        // The object or its nearest parent that has a component implementing T.
        internal static GameObject GetEventHandler<T>(GameObject go) where T : class, IEventSystemHandler
        {
            for (var t = go != null ? go.transform : null; t != null; t = t.parent)
                foreach (var c in t.GetComponents<Component>())
                    if (ShouldSend(c) && c is T) return t.gameObject;
            return null;
        }

        internal static GameObject ExecuteHierarchy<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            var target = GetEventHandler<T>(go);
            if (target != null) Execute(target, call);
            return target;
        }
    }
}
