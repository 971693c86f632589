// Part of the stand-in for the Unity engine: the small namespaces the scripts import: UnityEngine.Assertions, UnityEngine.Profiling, UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;

namespace UnityEngine.Assertions
{
    // Failed assertions are logged as errors (the engine's default), not thrown.
    public static class Assert
    {
        static void Fail(string what, string message) { Debug.LogError("Assertion failed. " + what + (string.IsNullOrEmpty(message) ? "" : "\n" + message)); }

        /// <summary>
        /// These checks always run in this stub. Unity marks its assertion methods conditional on
        /// UNITY_ASSERTIONS, so builds without that symbol drop the calls.
        /// </summary>
        public static void IsTrue(bool condition) { IsTrue(condition, null); }
        public static void IsTrue(bool condition, string message) { if (!condition) Fail("Value was False", message); }
        public static void IsFalse(bool condition) { IsFalse(condition, null); }
        public static void IsFalse(bool condition, string message) { if (condition) Fail("Value was True", message); }
        public static void IsNull(object value) { IsNull(value, null); }
        public static void IsNull(object value, string message) { if (!IsNullLike(value)) Fail("Value was not Null", message); }
        public static void IsNotNull(object value) { IsNotNull(value, null); }
        public static void IsNotNull(object value, string message) { if (IsNullLike(value)) Fail("Value was Null", message); }
        public static void AreEqual<T>(T expected, T actual) { AreEqual(expected, actual, null); }
        public static void AreEqual<T>(T expected, T actual, string message) { if (!EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Values are not equal.\nExpected: " + expected + " == " + actual, message); }
        public static void AreNotEqual<T>(T expected, T actual) { AreNotEqual(expected, actual, null); }
        public static void AreNotEqual<T>(T expected, T actual, string message) { if (EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Values are equal.\nExpected: " + expected + " != " + actual, message); }

        static bool IsNullLike(object value) { return value == null || (value is Object o && o == null); }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        /// <summary>
        /// The sample calls do nothing here, while Unity records the samples for its profiler.
        /// </summary>
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
    }
}

namespace UnityEngine.SceneManagement
{
    // The stand-in has one scene, which the host's boot objects make up.
    public struct Scene
    {
        /// <summary>
        /// The name and build index are fixed in this stub. Unity reports the loaded scene's own
        /// name and build index.
        /// </summary>
        public string name { get { return "Main"; } }
        public int buildIndex { get { return 0; } }
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return true; }
        public GameObject[] GetRootGameObjects() { return StandInLoop.s_Roots.ToArray(); }
    }

    public static class SceneManager
    {
        public static int sceneCount { get { return 1; } }
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
