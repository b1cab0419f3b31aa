// Stand-in for the Unity engine's static services: Time, Input, PlayerPrefs (in memory), Debug, Resources, Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
        public static int frameCount;
    }

    public enum KeyCode { Space, Escape, UpArrow, F, G, P, R, T }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        // Host: a press or release is seen as Down/Up during the next Step only.
        public static void Press(KeyCode key) { held.Add(key); nextDown.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); nextUp.Add(key); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        internal static void BeginStep()
        {
            down = nextDown; up = nextUp;
            nextDown = new HashSet<KeyCode>(); nextUp = new HashSet<KeyCode>();
        }
        internal static void EndStep() { down.Clear(); up.Clear(); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// An axis that was never set reads 0, where Unity throws for an axis that is not set up.
        /// The set value is returned as is, with none of Unity's smoothing.
        /// </summary>
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.Resource(path); }
    }

    public static class Application
    {
        public static string loadedLevelName;
        // Both load at the end of the frame.
        public static void LoadLevel(string name) { Engine.Load(name); }
        /// <summary>
        /// This returns nothing, unlike Unity's LoadLevelAsync, which returns an AsyncOperation.
        /// </summary>
        public static void LoadLevelAsync(string name) { Engine.Load(name); }
        /// <summary>
        /// This only logs the URL, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("open " + url); }
        public static void Quit() { Debug.Log("quit"); Engine.HasQuit = true; }
    }

    public static class StaticBatchingUtility
    {
        // Rendering is not rebuilt: nothing to batch.
        public static void Combine(GameObject root) { }
    }
}
