// Part of the stand-in for the Unity engine: the object registry and frame loop (messages found by reflection, activation, Start, updates, deferred Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class StandInLoop
    {
        // The script messages a type answers, found the way the engine finds them: by name, private ones and base classes too.
        internal sealed class Messages
        {
            public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit, OnApplicationFocus;
            public int Order;
            public bool InLoop { get { return Start != null || FixedUpdate != null || Update != null || LateUpdate != null; } }
        }

        static readonly Dictionary<Type, Messages> s_Messages = new Dictionary<Type, Messages>();
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<Component> s_Loop = new List<Component>();
        static bool s_LoopDirty;
        static int s_Seq;
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static bool s_InFrame;

        internal static Messages MessagesOf(Type t)
        {
            lock (s_Messages)
            {
                if (s_Messages.TryGetValue(t, out Messages m)) return m;
                m = new Messages
                {
                    Awake = Find(t, "Awake"), OnEnable = Find(t, "OnEnable"), Start = Find(t, "Start"),
                    FixedUpdate = Find(t, "FixedUpdate"), Update = Find(t, "Update"), LateUpdate = Find(t, "LateUpdate"),
                    OnDisable = Find(t, "OnDisable"), OnDestroy = Find(t, "OnDestroy"),
                    OnApplicationQuit = Find(t, "OnApplicationQuit"),
                    OnApplicationFocus = Find(t, "OnApplicationFocus", typeof(bool)),
                };
                var order = t.GetCustomAttribute<DefaultExecutionOrder>(true);
                if (order != null) m.Order = order.order;
                s_Messages[t] = m;
                return m;
            }
        }

        internal static MethodInfo Find(Type t, string name, params Type[] args)
        {
            for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
            {
                MethodInfo m = k.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
                if (m != null && !m.IsGenericMethodDefinition) return m;
            }
            return null;
        }

        internal static object Call(object target, MethodInfo m, params object[] args)
        {
            try { return m.Invoke(target, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (Exception e) { Report(e); }
            return null;
        }

        internal static void Report(Exception e)
        {
            StandInHost.ExceptionCount++;
            StandInHost.LastException = e;
            Debug.LogException(e);
            if (StandInHost.RethrowExceptions) ExceptionDispatchInfo.Capture(e).Throw();
        }

        // ---- hierarchy ----
        internal static void AttachTransform(GameObject go, bool rect)
        {
            Transform t = rect ? RectTransform.CreateRect() : Transform.CreatePlain();
            t.m_GameObject = go;
            t.m_Seq = ++s_Seq;
            go.m_Transform = t;
            go.m_Components.Add(t);
        }

        // Moves t under p (at the end), or to the scene roots when p is null.
        internal static void Relink(Transform t, Transform p)
        {
            GameObject go = t.m_GameObject;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            else s_Roots.Remove(go);
            t.m_Parent = p;
            if (p != null) p.m_Children.Add(t);
            else if (!go.m_IsAsset && !go.m_Destroyed) s_Roots.Add(go);
        }

        // Swaps a plain Transform for a RectTransform, keeping place, children and local values.
        internal static RectTransform MakeRect(GameObject go)
        {
            if (go.m_Transform is RectTransform r) return r;
            Transform old = go.m_Transform;
            RectTransform rt = RectTransform.CreateRect();
            rt.m_GameObject = go;
            rt.m_Seq = ++s_Seq;
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            rt.m_Children = old.m_Children;
            foreach (Transform c in rt.m_Children) c.m_Parent = rt;
            old.m_Children = new List<Transform>();
            old.m_Parent = null;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            go.m_Components[go.m_Components.IndexOf(old)] = rt;
            go.m_Transform = rt;
            rt.localPosition = old.m_LocalPosition;
            old.m_Destroyed = true;
            return rt;
        }

        internal static bool IsActiveInHierarchy(GameObject go)
        {
            for (GameObject g = go; ;)
            {
                if (g.m_Destroyed || g.m_Destroying || !g.m_ActiveSelf) return false;
                Transform p = g.m_Transform.m_Parent;
                if (p == null) return !g.m_IsAsset;
                g = p.m_GameObject;
            }
        }

        // ---- components ----
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (go.m_Destroyed) return null;
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + type.FullName);
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform)) return MakeRect(go);
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type need in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (need != null && need != type && go.GetComponent(need) == null) AddComponent(go, need);
            var c = (Component)StandInSerialized.NewInstance(type);
            Attach(go, c);
            StandInSerialized.InitDefaults(c);
            if (IsActiveInHierarchy(go))
            {
                EnsureAwake(c);
                UpdateEnabledState(c);
            }
            return c;
        }

        // Puts a component on its object without any message.
        internal static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            c.m_Seq = ++s_Seq;
            go.m_Components.Add(c);
            Messages m = MessagesOf(c.GetType());
            if (m.InLoop)
            {
                c.m_FixedUpdate = Bind(c, m.FixedUpdate);
                c.m_Update = Bind(c, m.Update);
                c.m_LateUpdate = Bind(c, m.LateUpdate);
                s_Loop.Add(c);
                s_LoopDirty = true;
            }
        }

        static Action Bind(object target, MethodInfo m)
        {
            if (m == null) return null;
            if (m.ReturnType == typeof(void)) return (Action)Delegate.CreateDelegate(typeof(Action), target, m);
            return () => m.Invoke(target, null);
        }

        internal static void EnsureAwake(Component c)
        {
            if (c.m_Awoken || c.m_Destroyed) return;
            c.m_Awoken = true;
            MethodInfo m = MessagesOf(c.GetType()).Awake;
            if (m != null) Call(c, m);
        }

        internal static void UpdateEnabledState(Component c)
        {
            bool should = !c.m_Destroyed && !c.m_Removing && c.m_Awoken && c.m_GameObject != null
                && IsActiveInHierarchy(c.m_GameObject) && (!(c is Behaviour b) || b.m_Enabled);
            if (should == c.m_EnabledCalled) return;
            c.m_EnabledCalled = should;
            Messages ms = MessagesOf(c.GetType());
            MethodInfo m = should ? ms.OnEnable : ms.OnDisable;
            if (m != null) Call(c, m);
        }

        // After an object's activity may have changed: Awake/OnEnable for what became active, OnDisable for what did not stay.
        internal static void RefreshActivation(GameObject go)
        {
            bool active = IsActiveInHierarchy(go);
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || c.m_GameObject != go) continue;
                if (active && IsActiveInHierarchy(go)) EnsureAwake(c);
                UpdateEnabledState(c);
                if (!IsActiveInHierarchy(go) && c is MonoBehaviour mb) StandInCoroutines.StopAll(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_Parent == go.m_Transform) RefreshActivation(child.m_GameObject);
        }

        // ---- frame ----
        internal static void RunFrame()
        {
            if (s_InFrame) throw new InvalidOperationException("RunFrame called from inside a frame.");
            s_InFrame = true;
            try
            {
                // Every frame is begun with the same fixed length, FrameTime; Unity measures the
                // real time between frames.
                Time.BeginFrame(StandInHost.FrameTime);
                Input.BeginFrame();
                if (Input.GetMouseButtonDown(0)) UIDriver.PressOnNothing();
                // Exactly one fixed step runs in each frame while timeScale is above zero; Unity
                // runs FixedUpdate zero, one or several times a frame, depending on how much time
                // has built up against fixedDeltaTime.
                if (Time.timeScale > 0f)
                {
                    StartPass();
                    Time.s_InFixed = true;
                    try
                    {
                        Time.s_FixedTime += Time.fixedDeltaTime;
                        Phase(0);
                        StandInCoroutines.Resume(StandInCoroutines.Fixed);
                    }
                    finally { Time.s_InFixed = false; }
                }
                StartPass();
                Phase(1);
                StandInCoroutines.Resume(StandInCoroutines.AfterUpdate);
                StandInCoroutines.RunInvokes();
                StartPass();
                Phase(2);
                StandInCoroutines.Resume(StandInCoroutines.EndOfFrame);
                ProcessDestroys();
            }
            finally
            {
                Input.EndFrame();
                s_InFrame = false;
            }
        }

        static Component[] LoopSnapshot()
        {
            if (s_LoopDirty)
            {
                s_Loop.RemoveAll(c => c.m_Destroyed);
                // Scripts with the same execution order run here in the order their components
                // were attached, by the m_Seq counter; Unity does not promise any order among
                // them.
                s_Loop.Sort((a, b) =>
                {
                    int oa = MessagesOf(a.GetType()).Order, ob = MessagesOf(b.GetType()).Order;
                    return oa != ob ? oa.CompareTo(ob) : a.m_Seq.CompareTo(b.m_Seq);
                });
                s_LoopDirty = false;
            }
            return s_Loop.ToArray();
        }

        static void StartPass()
        {
            foreach (Component c in LoopSnapshot())
            {
                if (c.m_Started || !c.m_EnabledCalled || c.m_Destroyed) continue;
                c.m_Started = true;
                MethodInfo m = MessagesOf(c.GetType()).Start;
                if (m == null) continue;
                object r = Call(c, m);
                if (r is IEnumerator e && c is MonoBehaviour mb && !c.m_Destroyed) mb.StartCoroutine(e);
            }
        }

        static void Phase(int which)
        {
            foreach (Component c in LoopSnapshot())
            {
                if (!c.m_Started || !c.m_EnabledCalled || c.m_Destroyed) continue;
                Action a = which == 0 ? c.m_FixedUpdate : which == 1 ? c.m_Update : c.m_LateUpdate;
                if (a == null) continue;
                try { a(); }
                catch (Exception e) { Report(e); }
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object o, float t)
        {
            foreach (var p in s_PendingDestroy) if (ReferenceEquals(p.Key, o)) return;
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + Math.Max(0f, t)));
        }

        static void ProcessDestroys()
        {
            for (int round = 0; round < 100; round++)
            {
                var due = new List<Object>();
                for (int i = s_PendingDestroy.Count - 1; i >= 0; i--)
                    if (s_PendingDestroy[i].Value <= Time.time) { due.Insert(0, s_PendingDestroy[i].Key); s_PendingDestroy.RemoveAt(i); }
                if (due.Count == 0) return;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.m_Destroyed) return;
            switch (o)
            {
                case GameObject go: DestroyGameObject(go); break;
                case Transform _: Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); break;
                case Component c: DestroyComponent(c); break;
                case ScriptableObject so:
                    {
                        Messages m = MessagesOf(so.GetType());
                        if (m.OnDisable != null) Call(so, m.OnDisable);
                        if (m.OnDestroy != null) Call(so, m.OnDestroy);
                        so.m_Destroyed = true;
                        break;
                    }
                default: o.m_Destroyed = true; break;
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroying) return;
            go.m_Destroying = true;
            RefreshActivation(go);
            CallOnDestroy(go);
            MarkDestroyed(go);
            Transform t = go.m_Transform;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            else s_Roots.Remove(go);
            s_LoopDirty = true;
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!c.m_Awoken || c.m_Destroyed) continue;
                MethodInfo m = MessagesOf(c.GetType()).OnDestroy;
                if (m != null) Call(c, m);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) CallOnDestroy(child.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour mb) { StandInCoroutines.StopAll(mb); StandInCoroutines.CancelInvoke(mb, null); }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) MarkDestroyed(child.m_GameObject);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Removing) return;
            c.m_Removing = true;
            UpdateEnabledState(c);
            if (c.m_Awoken)
            {
                MethodInfo m = MessagesOf(c.GetType()).OnDestroy;
                if (m != null) Call(c, m);
            }
            c.m_GameObject?.m_Components.Remove(c);
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb) { StandInCoroutines.StopAll(mb); StandInCoroutines.CancelInvoke(mb, null); }
            s_LoopDirty = true;
        }

        // ---- host helpers ----
        internal static IEnumerable<Component> AllComponents()
        {
            var list = new List<Component>();
            foreach (GameObject root in s_Roots.ToArray()) Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<Component> list)
        {
            list.AddRange(go.m_Components);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, list);
        }

        internal static void SendToActive(string which, params object[] args)
        {
            foreach (Component c in AllComponents())
            {
                if (c.m_Destroyed || !c.m_Awoken || !IsActiveInHierarchy(c.m_GameObject)) continue;
                Messages m = MessagesOf(c.GetType());
                MethodInfo mi = which == "OnApplicationQuit" ? m.OnApplicationQuit : m.OnApplicationFocus;
                if (mi != null) Call(c, mi, args);
            }
        }

        internal static void DestroyAll()
        {
            foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
            s_Roots.Clear();
            s_Loop.Clear();
            s_PendingDestroy.Clear();
            s_LoopDirty = false;
        }
    }
}
