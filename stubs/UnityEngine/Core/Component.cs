// Part of the stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (the script base: coroutines, Invoke, print).
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        [NonSerialized] internal bool m_Awoken, m_EnabledCalled, m_Started, m_Removing;
        [NonSerialized] internal int m_Seq;
        [NonSerialized] internal Action m_FixedUpdate, m_Update, m_LateUpdate;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject?.m_Transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return m_GameObject.TryGetComponent(out component); }
        public bool TryGetComponent(Type type, out Component component) { return m_GameObject.TryGetComponent(type, out component); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive) { return m_GameObject.GetComponentInParent<T>(includeInactive); }
        public Component GetComponentInParent(Type type) { return m_GameObject.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_GameObject != null) StandInLoop.UpdateEnabledState(this);
            }
        }

        public bool isActiveAndEnabled { get { return m_EnabledCalled && m_Enabled && !m_Destroyed; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Only the IEnumerator forms exist here; Unity also starts and stops coroutines by method
        /// name.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return StandInCoroutines.Start(this, routine); }
        public void StopCoroutine(IEnumerator routine) { StandInCoroutines.Stop(this, routine); }
        public void StopCoroutine(Coroutine routine) { StandInCoroutines.Stop(this, routine); }
        public void StopAllCoroutines() { StandInCoroutines.StopAll(this); }

        public void Invoke(string methodName, float time) { StandInCoroutines.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { StandInCoroutines.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { StandInCoroutines.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { StandInCoroutines.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return StandInCoroutines.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return StandInCoroutines.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
