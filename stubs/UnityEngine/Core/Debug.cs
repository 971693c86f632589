// Part of the stand-in for the Unity engine: Debug, logging to the console (StandInHost.LogWriter); drawing helpers do nothing.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_Lock = new object();

        static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_Lock)
            {
                if (level == "Error" || level == "Exception" || level == "Assert") StandInHost.ErrorCount++;
                StandInHost.LogWriter?.WriteLine(level == "Log" ? text : level + ": " + text);
                StandInHost.RaiseLogged(level, text);
            }
        }

        public static void Log(object message) { Write("Log", message); }
        /// <summary>
        /// The context argument is ignored here; in Unity it links the console entry to that object
        /// in the Editor.
        /// </summary>
        public static void Log(object message, Object context) { Write("Log", message); }
        public static void LogFormat(string format, params object[] args) { Write("Log", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogWarning(object message, Object context) { Write("Warning", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning", string.Format(format, args)); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogError(object message, Object context) { Write("Error", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
        public static void LogException(Exception exception, Object context) { Write("Exception", exception); }

        /// <summary>
        /// These checks run in every build here, whereas Unity's Debug.Assert calls are compiled
        /// out unless UNITY_ASSERTIONS is defined.
        /// </summary>
        public static void Assert(bool condition) { if (!condition) Write("Assert", "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write("Assert", message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) Write("Assert", message); }

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }
}
