// Stand-in for Unity's runtime services: Time, Debug, PlayerPrefs (kept in one file),
// Application, Resources (blank placeholders; text assets from src/Resources), Random, Input, Screen, SystemInfo, Cursor,
// and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.deltaTime * timeScale; } }
        public static float time { get { return Engine.time; } }
        public static float realtimeSinceStartup { get { return Engine.time; } }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        /// <summary>Where log lines go; the host points it at its console, tests may collect them.</summary>
        public static Action<string> Sink = s => { };
        public static void Log(object message) { Sink("LOG " + message); }
        public static void LogWarning(object message) { Sink("WARN " + message); }
        public static void LogError(object message) { Sink("ERROR " + message); }
        public static void LogException(Exception exception) { Sink("EXCEPTION " + exception); }
    }

    /// <summary>Keys and values kept in one JSON file, saved on Save and read at first use.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;
        public static string FilePath = Path.Combine(Path.GetTempPath(), "game-playerprefs.json");

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        /// <summary>Points the store at another file and forgets what was read.</summary>
        public static void Open(string path) { FilePath = path; values = null; }

        public static void SetString(string key, string value) { Values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values)); }
    }

    public enum RuntimePlatform { Android = 11, IPhonePlayer = 8 }

    public static class Application
    {
        /// <summary>The build's version setting; at least six characters long.</summary>
        public static string version { get; set; } = "1.0.0.0";
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>Pages that the code asked to open, and calls to the page around a web build.</summary>
        public static readonly List<string> Opened = new List<string>();
        public static bool QuitRequested { get; private set; }
        public static void OpenURL(string url) { Opened.Add(url); Debug.Log("OpenURL " + url); }
        public static void ExternalCall(string functionName, params object[] args) { Opened.Add("js:" + functionName); }
        public static void Quit() { QuitRequested = true; Engine.Broadcast("OnApplicationQuit"); }
    }

    /// <summary>Assets are engine content the source does not hold: each load gives a blank placeholder named after its path.
    /// A text asset that the source does hold, under src/Resources as in Unity's Resources folder, is read from there.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type) { return (type == typeof(TextAsset) ? SourceText(path) : null) ?? AssetPlaceholder.Make(path, type); }

        /// <summary>The text file of the path under src/Resources, looked for from the program's folder upwards.</summary>
        private static TextAsset SourceText(string path)
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                foreach (string extension in new[] { ".txt", ".json", ".bytes" })
                {
                    string file = Path.Combine(dir.FullName, "src", "Resources", path + extension);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = path.Split('/').Last() };
                }
            return null;
        }
        /// <summary>The assets of a folder, as the host has named them; none for a folder it has not.</summary>
        public static T[] LoadAll<T>(string path) where T : Object { return Engine.LoadFolder(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path) { return Engine.LoadFolder(path, typeof(Object)); }
    }

    internal static class AssetPlaceholder
    {
        public static Object Make(string path, Type type)
        {
            string name = path.Split('/').Last();
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                GameObject asset = GameObject.Placeholder(name);
                asset.isAsset = true;
                Engine.BuildPrefab(name, asset);
                return asset;
            }
            if (typeof(Component).IsAssignableFrom(type)) return GameObject.Placeholder(name).GetComponent(type);
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    public static class Random
    {
        private static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>An int from min up to but not including max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public enum KeyCode { Return = 13, KeypadEnter = 271, RightControl = 305, LeftControl = 306, RightCommand = 309, LeftCommand = 310 }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    /// <summary>Input that the host or a test feeds: keys held, a mouse position and buttons, touches.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static readonly bool[] MouseButtons = new bool[3];
        public static readonly List<Touch> Touches = new List<Touch>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(KeyCode key) { return KeysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return MouseButtons[button]; }
        public static int touchCount { get { return Touches.Count; } }
        public static Touch GetTouch(int index) { return Touches[index]; }
    }

    public enum ScreenOrientation { LandscapeLeft = 3, LandscapeRight = 4 }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";
        public static string operatingSystem { get { return "Linux"; } }
        public static string deviceModel { get { return "Host"; } }
        public static string deviceName { get { return "Host"; } }
    }

    public enum CursorMode { Auto = 0 }
    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
}
