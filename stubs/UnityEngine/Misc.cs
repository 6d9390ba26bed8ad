// Stand-in for Unity's engine (UnityEngine): Time, Input, Debug, Screen, Application, Resources, JsonUtility, SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double t;
        public static float timeScale = 1;
        public static float deltaTime { get; private set; } = 1f / 60;
        public static float unscaledDeltaTime => 1f / 60;
        public static float time => (float)t;
        public static int frameCount { get; private set; }
        /// <summary>
        /// Each frame lasts exactly 1/60 second times timeScale here, so deltaTime and time advance
        /// by fixed steps; Unity measures the real time between frames.
        /// </summary>
        internal static void Advance() { deltaTime = timeScale / 60; t += deltaTime; frameCount++; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        static HashSet<KeyCode> next = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        /// <summary>
        /// A pressed key counts as held for one frame only, so GetKey and GetKeyDown give the same
        /// answer here. In Unity, GetKey stays true for as long as the key is down, and GetKeyDown
        /// is true only in the frame it was pressed.
        /// </summary>
        public static void Press(params KeyCode[] keys) => next.UnionWith(keys);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key);
        internal static void Begin() { held = next; next = new HashSet<KeyCode>(); }
        internal static void End() => held.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine((message?.ToString() ?? "Null").Replace("\r", "").Replace('\n', ' '));
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Log(message);
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size here is fixed at 1080 by 1920. Unity reports the size of the real
        /// display or window.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool isQuitRequested;
        public static void Quit() => isQuitRequested = true;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> reg = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) => reg[path] = asset;
        public static Object Load(string path)
        {
            if (reg.TryGetValue(path, out var o)) return o;
            foreach (var ext in new[] { ".xml", ".txt", ".json", ".bytes" })
            {
                var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(f)) return reg[path] = new TextAsset { nm = Path.GetFileName(path), text = File.ReadAllText(f) };
            }
            return null;
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions opt = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, opt);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int req = -1;
        public static void Register(int index, Action builder) => builders[index] = builder;
        public static void LoadScene(int sceneBuildIndex) => req = sceneBuildIndex;
    }
}
