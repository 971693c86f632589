// Part of the stand-in for the Unity engine: coroutines and their yield instructions (Coroutine, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate) and MonoBehaviour.Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal object m_Wait;
        internal int m_WaitFrame;
        internal float m_ResumeAt;
        internal bool m_Done;
        Coroutine() { }
        internal static Coroutine Create(MonoBehaviour owner, IEnumerator routine) { return new Coroutine { m_Owner = owner, m_Routine = routine }; }
    }

    internal static class StandInCoroutines
    {
        internal const int Fixed = 0, AfterUpdate = 1, EndOfFrame = 2;

        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Name;
            public MethodInfo Method;
            public float Due, Rate;
            public int Frame;
            public bool Cancelled;
        }

        static readonly List<Coroutine> s_Running = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly Dictionary<Type, PropertyInfo> s_IsDone = new Dictionary<Type, PropertyInfo>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.m_Destroyed || owner.m_GameObject == null || !StandInLoop.IsActiveInHierarchy(owner.m_GameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = Coroutine.Create(owner, routine);
            s_Running.Add(c);
            Step(c);
            return c;
        }

        // Runs a coroutine up to its next yield and records what it waits for.
        static void Step(Coroutine c)
        {
            object current;
            try
            {
                if (!c.m_Routine.MoveNext()) { c.m_Done = true; return; }
                current = c.m_Routine.Current;
            }
            catch (Exception e)
            {
                c.m_Done = true;
                StandInLoop.Report(e);
                return;
            }
            c.m_WaitFrame = Time.frameCount;
            if (current is IEnumerator nested)
                current = Start(c.m_Owner, nested);
            else if (current is WaitForSeconds w)
                c.m_ResumeAt = Time.time + w.m_Seconds;
            c.m_Wait = current;
        }

        static bool Ready(Coroutine c, int phase)
        {
            switch (c.m_Wait)
            {
                case WaitForFixedUpdate _: return phase == Fixed;
                case WaitForEndOfFrame _: return phase == EndOfFrame;
                case WaitForSeconds _: return phase == AfterUpdate && Time.frameCount > c.m_WaitFrame && Time.time >= c.m_ResumeAt;
                case Coroutine other: return phase == AfterUpdate && other.m_Done;
                case null: return phase == AfterUpdate && Time.frameCount > c.m_WaitFrame;
                default:
                    if (phase != AfterUpdate || Time.frameCount <= c.m_WaitFrame) return false;
                    PropertyInfo isDone = IsDoneOf(c.m_Wait.GetType());
                    return isDone == null || (bool)isDone.GetValue(c.m_Wait);
            }
        }

        // Anything else yielded with an isDone flag (an async operation) is waited for until done.
        static PropertyInfo IsDoneOf(Type t)
        {
            if (!s_IsDone.TryGetValue(t, out PropertyInfo p))
            {
                p = t.GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.PropertyType != typeof(bool)) p = null;
                s_IsDone[t] = p;
            }
            return p;
        }

        internal static void Resume(int phase)
        {
            foreach (Coroutine c in s_Running.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
                if (Ready(c, phase)) Step(c);
            }
            s_Running.RemoveAll(c => c.m_Done);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in s_Running) if (c.m_Owner == owner && ReferenceEquals(c.m_Routine, routine)) c.m_Done = true;
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine.m_Owner, owner)) routine.m_Done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Running) if (ReferenceEquals(c.m_Owner, owner)) c.m_Done = true;
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            MethodInfo m = name == null ? null : StandInLoop.Find(owner.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            s_Invokes.Add(new InvokeEntry { Owner = owner, Name = name, Method = m, Due = Time.time + time, Rate = rate, Frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.Owner, owner) && (name == null || e.Name == name)) e.Cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Cancelled && ReferenceEquals(e.Owner, owner) && (name == null || e.Name == name)) return true;
            return false;
        }

        internal static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled || e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
                if (Time.time < e.Due || Time.frameCount <= e.Frame) continue;
                if (e.Rate > 0f) { e.Due += e.Rate; e.Frame = Time.frameCount; }
                else e.Cancelled = true;
                StandInLoop.Call(e.Owner, e.Method);
            }
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        internal static void Clear()
        {
            s_Running.Clear();
            s_Invokes.Clear();
        }
    }
}
