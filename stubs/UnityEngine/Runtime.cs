// Stand-ins for Unity's runtime services: Time, Input, PlayerPrefs (in memory), Application,
// AsyncOperation, Resources, Debug, Screen, GUILayout and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal const float frameTime = 0.02f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get { return frameTime; } }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        None, A, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        private static readonly HashSet<string> pressed = new HashSet<string>();
        private static HashSet<string> down = new HashSet<string>();
        private static HashSet<string> up = new HashSet<string>();

        internal static void Press(string name) { pressed.Add(name); }

        internal static void NextFrame()
        {
            up = down;
            down = new HashSet<string>(pressed);
            pressed.Clear();
        }

        internal static void Clear()
        {
            pressed.Clear();
            down.Clear();
            up.Clear();
        }

        /// <summary>
        /// An unknown button name just gives false here, while Unity throws for a button that is
        /// not set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key)
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : string.Empty;
        }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static string persistentDataPath { get { return "/var/mobile/Documents"; } }

        public static void LoadLevel(string name) { Scene.pendingLevel = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Scene.pendingAsync = new AsyncOperation(name);
            return Scene.pendingAsync;
        }

        public static void OpenURL(string url) { Host.OpenedUrl = url; }
        public static void CaptureScreenshot(string filename) { Host.Screenshot = filename; }
    }

    public class YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        private readonly string level;
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        internal AsyncOperation(string level) { this.level = level; }

        // Each frame the load goes a quarter further; at 1 the level is loaded.
        internal void Advance()
        {
            progress = Math.Min(1f, progress + 0.25f);
            if (progress >= 1f)
            {
                isDone = true;
                Scene.pendingAsync = null;
                Scene.pendingLevel = level;
            }
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal int lastFrame;
        internal float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (registered.TryGetValue(path, out asset) && asset != null)
                return asset;
            // A missing path yields a new placeholder object with a Rigidbody2D, which is cached
            // for later loads, whereas Unity's Load returns null.
            GameObject placeholder = Host.Asset(path);
            placeholder.AddComponent<Rigidbody2D>();
            registered[path] = placeholder;
            return placeholder;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log.Add(message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1136;
        public static int height { get; internal set; } = 640;
    }

    public static class GUILayout
    {
        // A button is pressed in the frame the host presses the input of its text.
        public static bool Button(string text) { return Input.GetButtonDown(text); }
    }
}
