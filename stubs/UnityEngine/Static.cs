// Part of the plain stand-in for the Unity engine: Application, Resources, Input, Event, Time, Screen, Debug, JsonUtility, GUIStyle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        internal static int s_loadedLevel;
        public static int levelCount { get { return EngineHost.sceneCount; } }
        public static int loadedLevel { get { return s_loadedLevel; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath { get { return EngineHost.dataPath; } }
        public static string streamingAssetsPath { get { return EngineHost.installPath.TrimEnd('/') + "/StreamingAssets"; } }
        public static void LoadLevel(string name) { EngineHost.pendingLoad = name; }
    }

    public class YieldInstruction { }
    /// <summary>
    /// isDone is fixed at true here because LoadAsync has already finished loading; Unity's stays
    /// false until the operation ends.
    /// </summary>
    public class AsyncOperation : YieldInstruction { public bool isDone { get { return true; } } }
    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset { get { return m_asset; } }
    }

    public static class Resources
    {
        public static Object Load(string path) { return EngineHost.LoadAsset(path); }

        public static T Load<T>(string path) where T : Object
        {
            Object o = Load(path);
            if (o is Texture2D tex && typeof(T) == typeof(Sprite)) return (T)(Object)Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            if (o is GameObject g && typeof(Component).IsAssignableFrom(typeof(T))) return (T)(Object)g.GetComponent(typeof(T));
            return o as T;
        }

        /// <summary>
        /// Loads synchronously during the call, so the request already holds its asset when it is
        /// returned, unlike Unity, which loads in the background.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest { m_asset = Load<T>(path) }; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_prev = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), holds = new HashSet<KeyCode>();

        internal static void NextFrame()
        {
            s_prev.Clear(); s_prev.UnionWith(s_held);
            s_held.Clear(); s_held.UnionWith(holds); s_held.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Clear() { s_held.Clear(); s_prev.Clear(); pressed.Clear(); holds.Clear(); }

        static bool IsMouse(KeyCode k) { return k >= KeyCode.Mouse0 && k <= KeyCode.Mouse6; }

        // The OnGUI events of this frame: KeyDown per key pressed, MouseDown/MouseUp per button, then Repaint.
        internal static List<Event> Events()
        {
            List<Event> list = new List<Event>();
            foreach (KeyCode k in s_held.Where(k => !s_prev.Contains(k)))
                list.Add(IsMouse(k) ? new Event { type = EventType.MouseDown, button = k - KeyCode.Mouse0 } : new Event { type = EventType.KeyDown, keyCode = k });
            foreach (KeyCode k in s_prev.Where(k => IsMouse(k) && !s_held.Contains(k)))
                list.Add(new Event { type = EventType.MouseUp, button = k - KeyCode.Mouse0 });
            list.Add(new Event { type = EventType.Repaint });
            return list;
        }

        public static bool anyKeyDown { get { return s_held.Any(k => !s_prev.Contains(k)); } }
        public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_held.Contains(key) && !s_prev.Contains(key); }

        // Unity's key names: "a", "space", "joystick 1 button 3" (joystick buttons: 330 + 20 * joystick + button).
        public static bool GetKey(string name)
        {
            string s = name.Replace(" ", "").ToLowerInvariant();
            int b = s.IndexOf("button", StringComparison.Ordinal);
            if (s.StartsWith("joystick") && b > 0)
            {
                int.TryParse(s.Substring(8, b - 8), out int j);
                return int.TryParse(s.Substring(b + 6), out int n) && GetKey((KeyCode)(330 + 20 * j + n));
            }
            if (!Enum.TryParse(s, true, out KeyCode k) || char.IsDigit(s[0])) throw new ArgumentException("Input Key named: " + name + " is unknown");
            return GetKey(k);
        }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return !s_held.Contains(KeyCode.Mouse0 + button) && s_prev.Contains(KeyCode.Mouse0 + button); }
        public static float GetAxis(string axisName) { return 0f; } // the host feeds no axis
        /// <summary>
        /// Always empty here; Unity lists the names of the connected joysticks.
        /// </summary>
        public static string[] GetJoystickNames() { return new string[0]; }
        public static Vector2 mouseScrollDelta { get { return EngineHost.mouseScrollDelta; } }
        public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
    }

    public sealed class Event
    {
        public static Event current { get; set; }
        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
        public int button { get; set; }
        public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }
    }

    public static class Time
    {
        internal static int frameCount;
        public static float deltaTime { get { return EngineHost.frameTime; } }
    }

    public static class Screen
    {
        public static int width { get { return EngineHost.screenWidth; } }
        public static int height { get { return EngineHost.screenHeight; } }
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }

        /// <summary>
        /// A fixed set of common sizes plus the current screen size, without duplicates, sorted by
        /// width then height, each at 60 Hz; Unity reports the modes the display supports.
        /// </summary>
        public static Resolution[] resolutions
        {
            get
            {
                int[][] sizes = { new[] { 1280, 720 }, new[] { 1366, 768 }, new[] { 1600, 900 }, new[] { 1920, 1080 }, new[] { 2560, 1440 }, new[] { width, height } };
                return sizes.Select(s => new Resolution { width = s[0], height = s[1], refreshRate = 60 })
                    .Distinct().OrderBy(r => r.width).ThenBy(r => r.height).ToArray();
            }
        }

        // As the Unity player keeps its screen mode between runs, SetResolution writes it to the data folder and the first scene load reads it back.
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            EngineHost.screenWidth = width;
            EngineHost.screenHeight = height;
            fullScreen = fullscreen;
            System.IO.File.WriteAllText(System.IO.Path.Combine(EngineHost.dataPath, "screenmode"), width + " " + height + " " + fullscreen);
        }

        internal static void Restore()
        {
            string path = System.IO.Path.Combine(EngineHost.dataPath, "screenmode");
            string[] mode = System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path).Split(' ') : null;
            fullScreen = mode == null || bool.Parse(mode[2]);
            if (mode != null) { EngineHost.screenWidth = int.Parse(mode[0]); EngineHost.screenHeight = int.Parse(mode[1]); }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, whereas Unity sends these messages to its console and log
        /// file.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility leaves out;
        /// IncludeFields adds public fields to them.
        /// </summary>
        static readonly JsonSerializerOptions s_plain = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyFields = true };
        static readonly JsonSerializerOptions s_pretty = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyFields = true, WriteIndented = true };
        public static string ToJson(object obj, bool prettyPrint) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_pretty : s_plain); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, s_plain); }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUIStyle
    {
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
        public int fontSize { get; set; }
        public Vector2 CalcSize(GUIContent content) { return Measure(content.text, fontSize); }

        // A plain estimate: half the font size per character, 1.15 font sizes per line.
        internal static Vector2 Measure(string text, int fontSize)
        {
            float size = fontSize > 0 ? fontSize : 13;
            string[] lines = (text ?? "").Split('\n');
            return new Vector2(lines.Max(l => l.Length) * size * 0.5f, lines.Length * size * 1.15f);
        }
    }
}
