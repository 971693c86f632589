// Part of the stand-in for the Unity engine: Application (data folders under the folder the host sets, platform, Quit as a request the host reads).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20,
        PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32, GameCoreXboxSeries = 36, GameCoreXboxOne = 37, PS5 = 38,
    }

    public static class Application
    {
        internal static string s_Root = Path.Combine(Path.GetTempPath(), "standin-data");

        static string Ensure(string dir)
        {
            Directory.CreateDirectory(dir);
            return dir.Replace('\\', '/');
        }

        public static string persistentDataPath { get { return Ensure(s_Root); } }
        public static string dataPath { get { return Ensure(Path.Combine(s_Root, "Data")); } }

        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isFocused { get; internal set; } = true;
        /// <summary>
        /// In this stub the version is always "1.0", while Unity gives the version set in the
        /// project's player settings.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static event Action quitting;

        public static void Quit() { Quit(0); }
        /// <summary>
        /// Only sets the flags the host reads, unlike Unity, where Quit ends the running player;
        /// this call does not stop the program.
        /// </summary>
        public static void Quit(int exitCode)
        {
            StandInHost.QuitRequested = true;
            StandInHost.ExitCode = exitCode;
        }

        // No browser here.
        public static void OpenURL(string url) { }

        internal static void ClearQuitting() { quitting = null; }

        internal static void RaiseQuitting()
        {
            try { quitting?.Invoke(); }
            catch (Exception e) { StandInLoop.Report(e); }
        }
    }
}
