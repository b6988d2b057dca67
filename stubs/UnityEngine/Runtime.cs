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
        public static float unscaledDeltaTime { get { return Engine.deltaTime; } }
        public static float time { get { return Engine.time; } }
        public static float unscaledTime { get { return Engine.time; } }
        public static float realtimeSinceStartup { get { return Engine.time; } }
        public static float timeSinceLevelLoad { get { return Engine.time; } }
        public static int frameCount { get { return Engine.frameCount; } }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Debug
    {
        /// <summary>Where log lines go; the host points it at its console, tests may collect them.</summary>
        public static Action<string> Sink = s => { };
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Sink("LOG " + message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Sink("WARN " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Sink("ERROR " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Sink("EXCEPTION " + exception); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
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
        public static void SetInt(string key, int value) { Values[key] = (long)value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is long l ? (int)l : defaultValue; }
        public static void SetFloat(string key, float value) { Values[key] = (double)value; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is double d ? (float)d : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values)); }
    }

    public enum RuntimePlatform { WindowsEditor = 7, Android = 11, IPhonePlayer = 8, WebGLPlayer = 17, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { English = 10, Vietnamese = 39 }

    public static class Application
    {
        /// <summary>The build's version setting; at least six characters long.</summary>
        public static string version { get; set; } = "1.0.0.0";
        public static string unityVersion { get { return "2019.4.0f1"; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isPlaying { get { return true; } }
        public static string persistentDataPath { get; set; } = Path.GetTempPath();
        public static string dataPath { get { return persistentDataPath; } }
        public static string streamingAssetsPath { get { return persistentDataPath; } }
        public static string identifier { get; set; } = "com.game.client";
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Vietnamese; } }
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
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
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
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var r = new ResourceRequest { asset = Load<T>(path) };
            r.Complete();
            return r;
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
        public static void UnloadAsset(Object asset) { }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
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
        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, KeypadEnter = 271, RightControl = 305, LeftControl = 306, RightCommand = 309, LeftCommand = 310, Mouse0 = 323 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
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
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return MouseButtons[button]; }
        public static bool GetMouseButtonDown(int button) { return MouseButtons[button]; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static int touchCount { get { return Touches.Count; } }
        public static Touch GetTouch(int index) { return Touches[index]; }
        public static bool multiTouchEnabled { get; set; }
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";
        public static string operatingSystem { get { return "Linux"; } }
        public static string deviceModel { get { return "Host"; } }
        public static string deviceName { get { return "Host"; } }
    }

    public enum CursorMode { Auto = 0, ForceSoftware = 1 }
    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
        public static bool visible { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
