// Part of the stand-in for the Unity engine: Time, the clock the frame loop advances by a fixed 1/60 s per frame.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time, s_UnscaledTime, s_DeltaTime, s_UnscaledDeltaTime, s_FixedTime;
        internal static int s_FrameCount;
        internal static bool s_InFixed;
        static float s_TimeScale = 1f;
        static float s_FixedDeltaTime = 1f / 60f;

        // Inside FixedUpdate, time and deltaTime are the fixed-step ones, as in the engine.
        public static float time { get { return s_InFixed ? s_FixedTime : s_Time; } }
        public static float deltaTime { get { return s_InFixed ? s_FixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        public static float fixedTime { get { return s_FixedTime; } }
        public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = Math.Max(0.0001f, value); } }
        public static float fixedUnscaledDeltaTime { get { return s_TimeScale > 0f ? s_FixedDeltaTime / s_TimeScale : s_FixedDeltaTime; } }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Math.Max(0f, value); } }
        public static int frameCount { get { return s_FrameCount; } }
        // The stand-in's clock is simulated, so real time is the unscaled frame time.
        public static float realtimeSinceStartup { get { return s_UnscaledTime; } }

        internal static void BeginFrame(float dt)
        {
            s_FrameCount++;
            s_UnscaledDeltaTime = dt;
            s_DeltaTime = dt * s_TimeScale;
            s_UnscaledTime += dt;
            s_Time += s_DeltaTime;
        }

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = s_DeltaTime = s_UnscaledDeltaTime = s_FixedTime = 0f;
            s_FrameCount = 0;
            s_InFixed = false;
            s_TimeScale = 1f;
            s_FixedDeltaTime = 1f / 60f;
        }
    }
}
