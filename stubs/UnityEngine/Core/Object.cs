// Part of the stand-in for the Unity engine: UnityEngine.Object, the base of every engine object (identity, null-equality once destroyed, Destroy, Instantiate).
using System;
using System.Threading;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public class Object
    {
        static int s_NextID;

        [NonSerialized] internal int m_InstanceID;
        [NonSerialized] internal string m_Name = "";
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal HideFlags m_HideFlags;

        public Object() { InitObject(); }

        // Also called for instances made without running a constructor.
        internal void InitObject()
        {
            m_InstanceID = Interlocked.Increment(ref s_NextID);
            m_Destroyed = false;
            if (m_Name == null) m_Name = "";
        }

        public string name
        {
            get { return this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
            set
            {
                if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value ?? "";
                else m_Name = value ?? "";
            }
        }

        public HideFlags hideFlags { get { return m_HideFlags; } set { m_HideFlags = value; } }

        public int GetInstanceID() { return m_InstanceID; }

        public override int GetHashCode() { return m_InstanceID; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return Same(this, other as Object);
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object equals null, as in the engine.
        static bool Same(Object a, Object b)
        {
            bool an = a is null, bn = b is null;
            if (an && bn) return true;
            if (bn) return a.m_Destroyed;
            if (an) return b.m_Destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) { return Same(x, y); }
        public static bool operator !=(Object x, Object y) { return !Same(x, y); }
        public static implicit operator bool(Object exists) { return !Same(exists, null); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.m_Destroyed) return;
            StandInLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj is null) return;
            // The allowDestroyingAssets argument is ignored here, so assets are destroyed too.
            // Unity refuses to destroy an asset and logs an error unless that argument is true.
            StandInLoop.DestroyNow(obj);
        }

        // There is only one scene; nothing is unloaded.
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) { return StandInClone.Instantiate(original, null, false, false, default, default); }
        public static Object Instantiate(Object original, Transform parent) { return StandInClone.Instantiate(original, parent, false, false, default, default); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return StandInClone.Instantiate(original, parent, instantiateInWorldSpace, false, default, default); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return StandInClone.Instantiate(original, null, true, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return StandInClone.Instantiate(original, parent, true, true, position, rotation); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
    }
}
