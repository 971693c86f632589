// Part of the stand-in for the Unity engine: UnityEngine.Video (VideoPlayer keeps its state and raises its events; no video is decoded or shown).
using System;
using System.IO;

namespace UnityEngine.Video
{
    /// <summary>
    /// VideoPlayer keeps playback flags and a frame counter that change only through Prepare, Play,
    /// Pause, Stop and StepForward, so frame and time never advance on their own while playing.
    /// </summary>
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
    public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }

    public sealed class VideoClip : Object
    {
        public string originalPath { get; internal set; } = "";
        public ulong frameCount { get; internal set; }
        public double frameRate { get; internal set; } = 30.0;
        public double length => frameRate > 0 ? frameCount / frameRate : 0.0;
        public uint width { get; internal set; }
        public uint height { get; internal set; }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted;
        public event EventHandler started;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;

        public VideoSource source { get; set; }
        public string url { get; set; } = "";
        public VideoClip clip { get; set; }
        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.CameraFarPlane;
        public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitHorizontally;
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.Direct;
        public RenderTexture targetTexture { get; set; }
        public Camera targetCamera { get; set; }
        public Material targetMaterialRenderer { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool waitForFirstFrame { get; set; } = true;
        public bool skipOnDrop { get; set; } = true;
        public bool sendFrameReadyEvents { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public double time { get; set; }
        public long frame { get; set; } = -1;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public Texture texture => isPrepared ? targetTexture : null;

        public ulong frameCount => source == VideoSource.VideoClip && clip != null ? clip.frameCount : 0;
        public double frameRate => source == VideoSource.VideoClip && clip != null ? clip.frameRate : 0.0;
        public double length => source == VideoSource.VideoClip && clip != null ? clip.length : 0.0;

        // A clip is ready at once; a url must name a file that exists (nothing is downloaded).
        public void Prepare()
        {
            if (isPrepared) return;
            string error = null;
            if (source == VideoSource.VideoClip) { if (clip == null) error = "No video clip"; }
            else
            {
                string path = url ?? "";
                if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring(7);
                if (!File.Exists(path)) error = "Cannot read file " + url;
            }
            // Both outcomes are raised inside this call, whereas Unity prepares asynchronously and
            // raises prepareCompleted or errorReceived later.
            if (error != null) { errorReceived?.Invoke(this, error); return; }
            isPrepared = true;
            prepareCompleted?.Invoke(this);
        }

        public void Play()
        {
            if (isPlaying) return;
            if (!isPrepared) Prepare();
            if (!isPrepared) return;
            bool resumed = isPaused;
            isPlaying = true;
            isPaused = false;
            if (!resumed)
            {
                time = 0; frame = 0;
                started?.Invoke(this);
                if (sendFrameReadyEvents) frameReady?.Invoke(this, 0);
            }
        }

        public void Pause()
        {
            if (!isPrepared) Prepare();
            if (!isPrepared) return;
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
            isPrepared = false;
            time = 0;
            frame = -1;
        }

        public void StepForward()
        {
            if (!isPrepared) return;
            frame++;
            if (frameRate > 0) time = frame / frameRate;
            if (frameCount > 0 && (ulong)frame >= frameCount)
            {
                loopPointReached?.Invoke(this);
                if (isLooping) { frame = 0; time = 0; } else { isPlaying = false; }
            }
        }
    }
}
