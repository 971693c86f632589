// Part of the stand-in for the Unity engine: asset bases ScriptableObject, TextAsset, Motion and TrackedReference.
using System;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public ScriptableObject() { }

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Debug.LogError("Instance of " + (type == null ? "null" : type.FullName) + " couldn't be created because it is not a non-abstract ScriptableObject type.");
                return null;
            }
            ScriptableObject so = CreateRaw(type);
            SendCreated(so);
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        // Made and given its serialized defaults, before Awake/OnEnable.
        internal static ScriptableObject CreateRaw(Type type)
        {
            var so = (ScriptableObject)StandInSerialized.NewInstance(type);
            StandInSerialized.InitDefaults(so);
            return so;
        }

        internal static void SendCreated(ScriptableObject so)
        {
            StandInLoop.Messages m = StandInLoop.MessagesOf(so.GetType());
            if (m.Awake != null) StandInLoop.Call(so, m.Awake);
            if (m.OnEnable != null && !so.m_Destroyed) StandInLoop.Call(so, m.OnEnable);
        }
    }

    public class TextAsset : Object
    {
        [NonSerialized] string m_Text;
        [NonSerialized] byte[] m_Bytes;

        public TextAsset() : this(string.Empty) { }
        public TextAsset(string text) { m_Text = text ?? string.Empty; }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes ?? Array.Empty<byte>(); m_Name = name ?? ""; }

        public string text
        {
            get
            {
                if (m_Text == null)
                {
                    byte[] b = m_Bytes;
                    bool bom = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF;
                    m_Text = bom ? Encoding.UTF8.GetString(b, 3, b.Length - 3) : Encoding.UTF8.GetString(b);
                }
                return m_Text;
            }
        }

        public byte[] bytes { get { return m_Bytes ?? (m_Bytes = Encoding.UTF8.GetBytes(m_Text)); } }

        public override string ToString() { return text; }
    }

    /// <summary>
    /// Empty in this stub, unlike Unity's Motion, which has members such as isLooping.
    /// </summary>
    public class Motion : Object { }

    // A handle to engine-side state (AnimationState): null-like when it refers to nothing.
    public class TrackedReference
    {
        [NonSerialized] internal bool m_Released;

        protected TrackedReference() { }

        static bool Same(TrackedReference a, TrackedReference b)
        {
            bool an = a is null || a.m_Released, bn = b is null || b.m_Released;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(TrackedReference x, TrackedReference y) { return Same(x, y); }
        public static bool operator !=(TrackedReference x, TrackedReference y) { return !Same(x, y); }
        public static implicit operator bool(TrackedReference exists) { return !Same(exists, null); }
        public override bool Equals(object o) { return o is TrackedReference t ? Same(this, t) : o == null && m_Released; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }
}
