// Part of the stand-in for the Unity engine: legacy Animation with AnimationState (times advance on the game clock), AnimationClip, AnimationEvent and Animator.StringToHash.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName = "";
        public string stringParameter = "";
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
        public AnimationState animationState { get; internal set; }
    }

    public sealed class AnimationClip : Motion
    {
        List<AnimationEvent> clipEvents = new List<AnimationEvent>();
        float clipLength;

        public float length => clipLength;
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public bool empty => clipEvents.Count == 0 && clipLength == 0f;
        public Bounds localBounds { get; set; }

        // Copies in and out, as in Unity; sorted by time.
        public AnimationEvent[] events
        {
            get => clipEvents.ToArray();
            set { clipEvents = new List<AnimationEvent>(value ?? new AnimationEvent[0]); clipEvents.Sort((a, b) => a.time.CompareTo(b.time)); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            if (evt == null) throw new ArgumentNullException(nameof(evt));
            clipEvents.Add(evt);
            clipEvents.Sort((a, b) => a.time.CompareTo(b.time));
            // There are no curves here, so the clip's length is the latest event time it has been
            // given. In Unity, adding an event leaves the length unchanged, since the length comes
            // from the curves.
            clipLength = Math.Max(clipLength, evt.time);
        }

        public void ClearCurves() { clipLength = 0f; }

        // A clip here carries no curves, so sampling leaves the object as it is.
        public void SampleAnimation(GameObject go, float time)
        {
            if (go == null) throw new ArgumentNullException(nameof(go));
        }
    }

    public sealed class AnimationState : TrackedReference
    {
        float baseTime, anchor;
        bool stateEnabled;

        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        public AnimationClip clip { get; }
        public string name { get; set; }
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length => clip != null ? clip.length : 0f;

        float currentSpeed = 1f;
        public float speed
        {
            get => currentSpeed;
            set { float t = time; currentSpeed = value; time = t; }
        }

        public bool enabled
        {
            get { Advance(); return stateEnabled; }
            set { float t = time; stateEnabled = value; time = t; }
        }

        // Time runs while the state is enabled; a Once/Default state stops and rewinds at its end, ClampForever holds there.
        void Advance()
        {
            if (!stateEnabled) return;
            float t = baseTime + (Time.time - anchor) * currentSpeed;
            if ((wrapMode == WrapMode.Once || wrapMode == WrapMode.Default) && (currentSpeed >= 0f ? t >= length : t <= 0f))
            {
                stateEnabled = false;
                baseTime = 0f;
                anchor = Time.time;
            }
        }

        public float time
        {
            get
            {
                Advance();
                float t = stateEnabled ? baseTime + (Time.time - anchor) * currentSpeed : baseTime;
                return wrapMode == WrapMode.ClampForever && length > 0f ? Math.Min(t, length) : t;
            }
            set { baseTime = value; anchor = Time.time; }
        }

        public float normalizedTime
        {
            get => length > 0f ? time / length : 0f;
            set => time = value * length;
        }

        public float normalizedSpeed
        {
            get => length > 0f ? speed / length : 0f;
            set => speed = value * length;
        }

        internal void Start() { stateEnabled = true; weight = 1f; baseTime = currentSpeed < 0f ? length : 0f; anchor = Time.time; }
        internal void Halt() { stateEnabled = false; baseTime = 0f; anchor = Time.time; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }

        public AnimationState this[string name] => states.Find(s => s.name == name) ?? (clip != null && clip.name == name ? AddState(clip, name) : null);

        AnimationState AddState(AnimationClip c, string name)
        {
            var s = new AnimationState(c, name);
            if (s.wrapMode == WrapMode.Default) s.wrapMode = wrapMode;
            states.Add(s);
            return s;
        }

        AnimationState DefaultState => clip == null ? null : this[clip.name];

        public bool isPlaying => states.Exists(s => s.enabled);
        public bool IsPlaying(string name) { var s = this[name]; return s != null && s.enabled; }

        public bool Play() => Play(PlayMode.StopSameLayer);
        public bool Play(PlayMode mode) { var s = DefaultState; return s != null && Play(s.name, mode); }
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var s = this[animation];
            if (s == null) return false;
            foreach (var o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.Halt();
            s.Start();
            return true;
        }

        public void CrossFade(string animation) => CrossFade(animation, 0.3f, PlayMode.StopSameLayer);
        public void CrossFade(string animation, float fadeLength) => CrossFade(animation, fadeLength, PlayMode.StopSameLayer);
        /// <summary>
        /// fadeLength is ignored here: the state starts at once at full weight and the other states
        /// stop right away. Unity fades the new state in and the others out over fadeLength
        /// seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

        public void Blend(string animation) => Blend(animation, 1f, 0.3f);
        public void Blend(string animation, float targetWeight) => Blend(animation, targetWeight, 0.3f);
        /// <summary>
        /// fadeLength is ignored here and the weight jumps straight to targetWeight. Unity moves
        /// the weight there over fadeLength seconds.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            var s = this[animation];
            if (s == null) return;
            if (!s.enabled) s.Start();
            s.weight = targetWeight;
        }

        public void Stop() { foreach (var s in states) s.Halt(); }
        public void Stop(string name) { this[name]?.Halt(); }
        public void Rewind() { foreach (var s in states) s.time = 0f; }
        public void Rewind(string name) { var s = this[name]; if (s != null) s.time = 0f; }

        // Clips carry no curves here, so sampling changes nothing.
        public void Sample() { foreach (var s in states) if (s.enabled && s.clip != null) s.clip.SampleAnimation(gameObject, s.time); }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) throw new ArgumentNullException(nameof(clip));
            RemoveClip(newName);
            AddState(clip, newName);
        }

        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => ReferenceEquals(s.clip, clip)); }
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public int GetClipCount() => states.Count;

        public IEnumerator GetEnumerator()
        {
            if (clip != null) { var _ = DefaultState; }
            return states.ToArray().GetEnumerator();
        }
    }

    public class Animator : Behaviour
    {
        // The name's CRC-32, as Unity hashes it.
        public static int StringToHash(string name) => (int)ImageCodec.Crc32(System.Text.Encoding.UTF8.GetBytes(name ?? string.Empty));
    }
}
