// Part of the stand-in for the Unity engine: UnityEngine.Events (UnityEvent, UnityAction), runtime listeners only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    // Listeners added at run time are not serialized, so a cloned component starts without them (as in Unity).
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] private List<Delegate> m_Calls;

        private List<Delegate> Calls { get { return m_Calls ?? (m_Calls = new List<Delegate>()); } }

        protected void AddCall(Delegate call)
        {
            if (call != null) Calls.Add(call);
        }

        // Removes every runtime listener with the same target and method.
        protected void RemoveCall(Delegate call)
        {
            if (call != null) Calls.RemoveAll(c => c.Target == call.Target && c.Method == call.Method);
        }

        // The listeners at the moment of the call, in the order they were added.
        protected Delegate[] PrepareInvoke() { return m_Calls == null ? Array.Empty<Delegate>() : m_Calls.ToArray(); }

        public void RemoveAllListeners() { m_Calls?.Clear(); }

        /// <summary>
        /// Always 0 in this stub, which has no persistent listeners; in Unity this counts the
        /// listeners set up in the Inspector and serialized with the event.
        /// </summary>
        public int GetPersistentEventCount() { return 0; }

        public override string ToString() { return base.ToString() + " " + GetType().FullName; }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void Invoke()
        {
            foreach (var call in PrepareInvoke()) ((UnityAction)call)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0)
        {
            foreach (var call in PrepareInvoke()) ((UnityAction<T0>)call)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }
        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (var call in PrepareInvoke()) ((UnityAction<T0, T1>)call)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveCall(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (var call in PrepareInvoke()) ((UnityAction<T0, T1, T2>)call)(arg0, arg1, arg2);
        }
    }
}
