// Part of the stand-in for the Unity engine: audio (AudioClip sample data, AudioSource play state and position on the game clock, listener and filters; no sound is output).
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public sealed class AudioClip : Object
    {
        float[] data = new float[0];

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public bool loadInBackground => false;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool preloadAudioData => true;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples < 0 || channels <= 0 || frequency <= 0) throw new ArgumentException("Invalid clip format");
            var clip = new AudioClip { samples = lengthSamples, channels = channels, frequency = frequency };
            clip.name = name;
            clip.data = new float[(long)lengthSamples * channels];
            return clip;
        }

        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;

        public bool GetData(float[] data, int offsetSamples)
        {
            if (data == null || this.data.Length == 0) return false;
            long start = (long)offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) data[i] = this.data[(start + i) % this.data.Length];
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            if (data == null || this.data.Length == 0) return false;
            long start = (long)offsetSamples * channels;
            for (int i = 0; i < data.Length; i++) this.data[(start + i) % this.data.Length] = data[i];
            return true;
        }
    }

    // Playback position follows the game clock (Time.time) times the pitch; a clip that is not looped stops at its end.
    public class AudioSource : Behaviour
    {
        AudioClip currentClip;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float playStart, pausedTime, stoppedTime;
        float currentPitch = 1f;

        public AudioClip clip { get => currentClip; set { if (!ReferenceEquals(value, currentClip)) { Stop(); currentClip = value; } } }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        // The 3D sounds fall off the old way (the footsteps pitch their steps by it).
        public static bool oldStyleAudioRolloff { get; set; }
        public float spatialBlend { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float spread { get; set; }
        public float panStereo { get; set; }
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float reverbZoneMix { get; set; } = 1f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public float pitch
        {
            get => currentPitch;
            set { float t = time; currentPitch = value; if (playing && !paused) Seek(t); }
        }

        float Length => currentClip != null ? currentClip.length : 0f;

        void Seek(float t) { playStart = Time.time - (currentPitch != 0f ? t / currentPitch : 0f); }

        // Brings the play state up to the current game time.
        void Advance()
        {
            if (!playing || paused || loop) return;
            if ((Time.time - playStart) * currentPitch >= Length) { playing = false; stoppedTime = 0f; }
        }

        public bool isPlaying { get { Advance(); return playing && !paused; } }

        public float time
        {
            get
            {
                Advance();
                if (!playing) return stoppedTime;
                if (paused) return pausedTime;
                float len = Length, t = Math.Max(0f, (Time.time - playStart) * currentPitch);
                if (len <= 0f) return 0f;
                return loop ? t % len : Math.Min(t, len);
            }
            set
            {
                float t = Math.Max(0f, value);
                if (!playing) stoppedTime = t;
                else if (paused) pausedTime = t;
                else Seek(t);
            }
        }

        public int timeSamples
        {
            get => currentClip != null ? (int)(time * currentClip.frequency) : 0;
            set { if (currentClip != null && currentClip.frequency > 0) time = (float)value / currentClip.frequency; }
        }

        public void Play()
        {
            if (currentClip == null) return;
            float start = playing ? 0f : stoppedTime;
            playing = true; paused = false; stoppedTime = 0f;
            Seek(start);
        }

        public void Play(ulong delay) => PlayDelayed(delay / 44100f);

        public void PlayDelayed(float delay)
        {
            if (currentClip == null) return;
            playing = true; paused = false; stoppedTime = 0f;
            playStart = Time.time + Math.Max(0f, delay);
        }

        /// <summary>
        /// The time argument is ignored here and the clip starts at once. Unity starts it when the
        /// audio clock (AudioSettings.dspTime) reaches that time.
        /// </summary>
        public void PlayScheduled(double time) => PlayDelayed(0f);

        public void Stop() { playing = false; paused = false; stoppedTime = 0f; }

        public void Pause() { if (playing && !paused) { pausedTime = time; paused = true; } }

        public void UnPause() { if (playing && paused) { paused = false; Seek(pausedTime); } }

        // One-shots mix on top of the source without changing its clip or state; with no output there is nothing to keep.
        public int oneShotCount { get; private set; }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) oneShotCount++; }

        /// <summary>
        /// This stub always gives silence. Unity fills the arrays from what the source is currently
        /// playing.
        /// </summary>
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
    }

    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        // Nothing is output: the mix is silence.
        public static void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
        public float lowpassResonanceQ { get; set; } = 1f;
    }

    public class AudioHighPassFilter : Behaviour
    {
        public float cutoffFrequency { get; set; } = 5000f;
        public float highpassResonanceQ { get; set; } = 1f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        /// <summary>
        /// This stub stores any name and always returns true. Unity returns false for a name that
        /// is not an exposed parameter of the mixer. GetFloat here likewise finds only names that
        /// were set before.
        /// </summary>
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
        public bool ClearFloat(string name) => parameters.Remove(name);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }
}
