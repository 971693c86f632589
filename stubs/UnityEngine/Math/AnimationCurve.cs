// Part of the stand-in for the Unity engine: UnityEngine.AnimationCurve (Hermite-interpolated keyframes), Keyframe and WrapMode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1,
    }

    [Serializable]
    public struct Keyframe
    {
        /// <summary>
        /// Only time, value and the two tangents are stored. Unity's Keyframe also carries in and
        /// out weights and a weighted mode, which neither this stub nor its Evaluate has.
        /// </summary>
        float m_Time, m_Value, m_InTangent, m_OutTangent;

        public Keyframe(float time, float value) { m_Time = time; m_Value = value; m_InTangent = 0f; m_OutTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent; }

        public float time { get => m_Time; set => m_Time = value; }
        public float value { get => m_Value; set => m_Value = value; }
        public float inTangent { get => m_InTangent; set => m_InTangent = value; }
        public float outTangent { get => m_OutTangent; set => m_OutTangent = value; }
    }

    [Serializable]
    public class AnimationCurve : IEquatable<AnimationCurve>
    {
        readonly List<Keyframe> m_Curve = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

        // Reading gives a copy; writing replaces all keys (sorted by time), tangents as given.
        public Keyframe[] keys
        {
            get => m_Curve.ToArray();
            set
            {
                m_Curve.Clear();
                if (value != null) m_Curve.AddRange(value);
                m_Curve.Sort((a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length => m_Curve.Count;
        public Keyframe this[int index] => m_Curve[index];

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            float s = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, s), new Keyframe(timeEnd, valueEnd, s, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => Linear(timeStart, value, timeEnd, value);

        // Adds a key with smooth tangents (slope between its neighbours); -1 if a key already sits at that time.
        public int AddKey(float time, float value)
        {
            int i = AddKey(new Keyframe(time, value));
            if (i >= 0) SmoothTangents(i, 0f);
            return i;
        }

        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < m_Curve.Count && m_Curve[i].time < key.time) i++;
            if (i < m_Curve.Count && m_Curve[i].time == key.time) return -1;
            m_Curve.Insert(i, key);
            return i;
        }

        public int MoveKey(int index, Keyframe key)
        {
            m_Curve.RemoveAt(index);
            int i = AddKey(key);
            return i >= 0 ? i : AddKey(key);
        }

        public void RemoveKey(int index) => m_Curve.RemoveAt(index);
        public void ClearKeys() => m_Curve.Clear();

        /// <summary>
        /// The weight argument is ignored in this stub, unlike Unity, where it changes how the
        /// tangents are smoothed. Here both tangents are always set to the same slope: between the
        /// two neighbouring keys, to the one neighbour at either end, or 0 for a lone key.
        /// </summary>
        public void SmoothTangents(int index, float weight)
        {
            Keyframe k = m_Curve[index];
            float s = 0f;
            bool hasPrev = index > 0, hasNext = index < m_Curve.Count - 1;
            if (hasPrev && hasNext) s = (m_Curve[index + 1].value - m_Curve[index - 1].value) / (m_Curve[index + 1].time - m_Curve[index - 1].time);
            else if (hasPrev) s = (k.value - m_Curve[index - 1].value) / (k.time - m_Curve[index - 1].time);
            else if (hasNext) s = (m_Curve[index + 1].value - k.value) / (m_Curve[index + 1].time - k.time);
            k.inTangent = s;
            k.outTangent = s;
            m_Curve[index] = k;
        }

        public float Evaluate(float time)
        {
            int n = m_Curve.Count;
            if (n == 0) return 0f;
            if (n == 1) return m_Curve[0].value;
            Keyframe first = m_Curve[0], last = m_Curve[n - 1];
            float span = last.time - first.time;
            if (time < first.time || time > last.time)
            {
                WrapMode mode = time < first.time ? preWrapMode : postWrapMode;
                if (span > 0f && mode == WrapMode.Loop) time = first.time + Mathf.Repeat(time - first.time, span);
                else if (span > 0f && mode == WrapMode.PingPong) time = first.time + Mathf.PingPong(time - first.time, span);
                else return time < first.time ? first.value : last.value;
            }
            int lo = 0, hi = n - 1;
            while (hi - lo > 1)
            {
                int mid = (lo + hi) / 2;
                if (m_Curve[mid].time <= time) lo = mid; else hi = mid;
            }
            return Hermite(m_Curve[lo], m_Curve[hi], time);
        }

        static float Hermite(Keyframe k0, Keyframe k1, float time)
        {
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k0.value;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
            float m0 = k0.outTangent * dt, m1 = k1.inTangent * dt;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0 + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * m1;
        }

        public bool Equals(AnimationCurve other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            if (m_Curve.Count != other.m_Curve.Count || preWrapMode != other.preWrapMode || postWrapMode != other.postWrapMode) return false;
            for (int i = 0; i < m_Curve.Count; i++) if (!m_Curve[i].Equals(other.m_Curve[i])) return false;
            return true;
        }
        public override bool Equals(object o) => o is AnimationCurve c && Equals(c);
        public override int GetHashCode() => m_Curve.Count;
    }
}
