// Part of the stand-in for the Unity engine: StandInHost, the API the start program and the tests drive it with (boot objects, frames, input, quit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class StandInHost
    {
        public const float FrameTime = 1f / 60f;

        static bool s_InitDone, s_AfterLoadDone;

        /// <summary>Depth of nested objects the serialized-reference fill creates (default 10).</summary>
        public static int FillDepth { get; set; } = 10;

        /// <summary>Where Resources loads from (default: the "Resources" folder beside the build output).</summary>
        public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Where Debug writes (default: standard error). Null silences it.</summary>
        public static TextWriter LogWriter { get; set; } = Console.Error;

        /// <summary>Raised for each Debug message: (level: Log, Warning, Error, Exception, Assert; text).</summary>
        public static event Action<string, string> Logged;

        public static int ErrorCount { get; internal set; }
        public static int ExceptionCount { get; internal set; }
        public static Exception LastException { get; internal set; }

        /// <summary>When set, an exception from a script message stops the frame instead of being logged.</summary>
        public static bool RethrowExceptions { get; set; }

        public static bool QuitRequested { get; internal set; }
        public static int ExitCode { get; internal set; }

        internal static void RaiseLogged(string level, string text) { Logged?.Invoke(level, text); }

        /// <summary>A scene object: a root with these components, its serialized references filled, then activated (Awake/OnEnable).</summary>
        public static GameObject Boot(string name, params Type[] components)
        {
            RunInitializers(false);
            GameObject go = GameObject.CreateDetached(name, false, false);
            StandInLoop.Relink(go.m_Transform, null);
            if (components != null)
                foreach (Type t in components) StandInLoop.AddComponent(go, t);
            FillSerializedReferences(go);
            go.SetActive(true);
            RunInitializers(true);
            return go;
        }

        /// <summary>
        /// Fills every null serialized field (public or [SerializeField], not [NonSerialized]) of the components on root and below:
        /// strings "", arrays and lists empty, [Serializable] classes new; a component reference gets the component on the same object,
        /// on an ancestor, or on a scene root, else a new child named after the field holding one (itself filled);
        /// a Transform field named like the owner's own (rectTrans, trans, selfRect...) gets the owner's transform;
        /// a GameObject field a new child; other assets a blank instance. Fields of engine classes get only scene references.
        /// </summary>
        public static void FillSerializedReferences(GameObject root)
        {
            if (root == null) throw new ArgumentNullException(nameof(root));
            bool was = root.m_ActiveSelf;
            root.m_ActiveSelf = false;
            try { StandInSerialized.FillHierarchy(root, 0); }
            finally { root.m_ActiveSelf = was; }
            if (was) StandInLoop.RefreshActivation(root);
        }

        public static void RunFrame() { StandInLoop.RunFrame(); }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) StandInLoop.RunFrame(); }

        /// <summary>Quits the way the game does: OnApplicationQuit on the live behaviours, Application.quitting, then the scene is torn down.</summary>
        public static void Quit()
        {
            QuitRequested = true;
            StandInLoop.SendToActive("OnApplicationQuit");
            Application.RaiseQuitting();
            PlayerPrefs.Save();
            StandInLoop.DestroyAll();
            StandInCoroutines.Clear();
        }

        /// <summary>Sends OnApplicationFocus(focused) to the live behaviours.</summary>
        public static void SetFocus(bool focused)
        {
            Application.isFocused = focused;
            StandInLoop.SendToActive("OnApplicationFocus", focused);
        }

        public static void SetDataFolder(string path)
        {
            Application.s_Root = Path.GetFullPath(path);
            PlayerPrefs.Forget();
        }

        public static void SetScreenSize(int width, int height) { Screen.SetResolution(width, height, Screen.fullScreen); }

        // ---- input, applied at the start of the next frame ----
        /// <summary>Down in the coming frame, held for that frame, up in the one after.</summary>
        public static void PressKey(KeyCode key) { Input.Press(key); }
        /// <summary>Held from the coming frame until released.</summary>
        public static void SetKeyHeld(KeyCode key, bool held) { Input.Hold(key, held); }
        public static void PressMouse(int button) { Input.Press(KeyCode.Mouse0 + button); }
        public static void SetMouseHeld(int button, bool held) { Input.Hold(KeyCode.Mouse0 + button, held); }
        public static void SetMousePosition(Vector2 position) { Input.SetMouse(position); UIDriver.PointerOver = null; }
        public static void ScrollMouse(float delta) { Input.Scroll(delta); }
        /// <summary>Input.inputString for the coming frame.</summary>
        public static void TypeText(string s) { Input.Type(s); }

        public static IEnumerable<GameObject> Roots
        {
            get { return StandInLoop.s_Roots.FindAll(g => !g.m_Destroyed); }
        }

        /// <summary>"Root/child/grandchild", inactive objects included.</summary>
        public static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Trim('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject root in StandInLoop.s_Roots.ToArray())
            {
                if (root.m_Destroyed || root.m_Name != first) continue;
                if (slash < 0) return root;
                Transform t = root.m_Transform;
                foreach (string part in path.Substring(slash + 1).Split('/'))
                {
                    // "name#N": the Nth of the children that share the name, as the screen numbers them.
                    int hash = part.LastIndexOf('#');
                    int n;
                    if (hash > 0 && int.TryParse(part.Substring(hash + 1), out n))
                    {
                        Transform nth = null;
                        for (int i = 0; i < t.childCount && nth == null; i++)
                            if (t.GetChild(i).name == part.Substring(0, hash) && --n == 0) nth = t.GetChild(i);
                        t = nth;
                    }
                    else t = t.Find(part);
                    if (t == null) break;
                }
                if (t != null) return t.m_GameObject;
            }
            return null;
        }

        /// <summary>Destroys everything and resets time, input and the quit flag, for a fresh boot.</summary>
        public static void Reset()
        {
            StandInLoop.DestroyAll();
            StandInCoroutines.Clear();
            Resources.ClearCache();
            PlayerPrefs.Forget();
            Time.Reset();
            Input.Reset();
            Application.ClearQuitting();
            QuitRequested = false;
            ExitCode = 0;
            ErrorCount = 0;
            ExceptionCount = 0;
            LastException = null;
        }

        // [RuntimeInitializeOnLoadMethod] static methods run once per process, around the first boot.
        static void RunInitializers(bool after)
        {
            if (after ? s_AfterLoadDone : s_InitDone) return;
            if (after) s_AfterLoadDone = true; else s_InitDone = true;
            string engine = typeof(Object).Assembly.GetName().Name;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || a == typeof(Object).Assembly) continue;
                if (!Array.Exists(a.GetReferencedAssemblies(), n => n.Name == engine)) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                foreach (Type t in types)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attr = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attr == null || m.GetParameters().Length != 0 || m.IsGenericMethodDefinition) continue;
                        if ((attr.loadType == RuntimeInitializeLoadType.AfterSceneLoad) == after) StandInLoop.Call(null, m);
                    }
            }
        }
    }
}
