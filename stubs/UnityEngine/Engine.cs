// Stand-in for Unity's player loop. The host (or a test) calls Step to run one frame:
// posted callbacks, timed calls (Invoke, delayed Destroy), Start and Update, coroutines, LateUpdate.
// Other threads hand work to the loop with Post. Scenes are builders registered by name.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class Timed
        {
            public float at, repeat;
            public MonoBehaviour owner;
            public string method;
            public Action action;
        }

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<Timed> Timers = new List<Timed>();
        private static readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();
        private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; } = 0.02f;
        public static int frameCount { get; private set; }

        /// <summary>Raised once a frame after Update; tween engines advance on it.</summary>
        public static event Action Frame;

        public static IReadOnlyList<GameObject> RootObjects { get { return Roots.ToList(); } }

        public static void Post(Action action) { Posted.Enqueue(action); }
        internal static void Schedule(float delay, Action action) { lock (Timers) Timers.Add(new Timed { at = time + delay, repeat = -1f, action = action }); }

        public static void RegisterScene(string name, Action build) { Scenes[name] = build; }

        private static readonly Dictionary<string, Action<GameObject>> Prefabs = new Dictionary<string, Action<GameObject>>();

        /// <summary>What a prefab holds beside its blank art: the host adds the project's scripts to the loaded placeholder.</summary>
        public static void RegisterPrefab(string name, Action<GameObject> build) { Prefabs[name] = build; }

        internal static void BuildPrefab(string name, GameObject asset)
        {
            if (Prefabs.TryGetValue(name, out Action<GameObject> build)) build(asset);
        }

        private static readonly Dictionary<string, (Type type, string[] names)> Folders = new Dictionary<string, (Type, string[])>();

        /// <summary>What a folder that the code loads whole holds, such as a sprite sheet: the host names its assets, blank as all art is.</summary>
        public static void RegisterFolder<T>(string path, params string[] names) where T : Object { Folders[path] = (typeof(T), names); }

        internal static Object[] LoadFolder(string path, Type type)
        {
            if (!Folders.TryGetValue(path, out var folder) || !type.IsAssignableFrom(folder.type)) return (Object[])Array.CreateInstance(type, 0);
            Object[] assets = (Object[])Array.CreateInstance(type, folder.names.Length);
            for (int i = 0; i < assets.Length; i++)
            {
                assets[i] = AssetPlaceholder.Make(path + "/" + folder.names[i], folder.type);
                assets[i].name = folder.names[i];
            }
            return assets;
        }

        internal static void LoadScene(string name, AsyncOperation op)
        {
            Post(() =>
            {
                foreach (GameObject g in Roots.ToList()) if (!g.dontDestroy) g.DestroyTree();
                if (Scenes.TryGetValue(name, out Action build)) build();
                else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                op?.Complete();
            });
        }

        internal static void Register(MonoBehaviour mb) { if (!Behaviours.Contains(mb)) Behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { Behaviours.Remove(mb); }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            if (c.Advance()) Coroutines.Add(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in Coroutines.ToList())
                if (c.owner == (object)owner && (match == null || match(c))) { c.Stop(); Coroutines.Remove(c); }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            lock (Timers) Timers.Add(new Timed { at = time + delay, repeat = repeat, owner = owner, method = method });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            lock (Timers) Timers.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt = 0.02f)
        {
            deltaTime = dt;
            // Game time moves by the dt the caller passes, one Step at a time, not by the real
            // time that passes as in Unity. Time.time and Time.realtimeSinceStartup both read this
            // value, so neither follows the clock.
            time += dt;
            frameCount++;

            // Work posted from other threads runs at the start of the frame, before timers and
            // Update; Unity's loop has no such queue.
            while (Posted.TryDequeue(out Action a))
            {
                try { a(); } catch (Exception ex) { Debug.LogException(ex); }
            }

            List<Timed> due;
            lock (Timers)
            {
                due = Timers.Where(t => t.at <= time).OrderBy(t => t.at).ToList();
                foreach (Timed t in due) { if (t.repeat > 0f) t.at += t.repeat; else Timers.Remove(t); }
            }
            foreach (Timed t in due)
            {
                try
                {
                    if (t.action != null) t.action();
                    else if (!t.owner.destroyed) t.owner.CallMessage(t.method);
                }
                catch (Exception ex) { Debug.LogException(ex); }
            }

            foreach (MonoBehaviour mb in Behaviours.ToList())
            {
                if (mb.destroyed || !mb.isActiveAndEnabled) continue;
                if (!mb.started) { mb.started = true; mb.CallMessage("Start"); }
            }
            foreach (MonoBehaviour mb in Behaviours.ToList())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) mb.CallMessage("Update");

            Frame?.Invoke();

            foreach (Coroutine c in Coroutines.ToList())
                if (c.done || !c.Advance()) Coroutines.Remove(c);

            foreach (MonoBehaviour mb in Behaviours.ToList())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) mb.CallMessage("LateUpdate");
        }

        /// <summary>Steps frames of dt until the given seconds of game time have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            float end = time + seconds;
            while (time < end) Step(dt);
        }

        /// <summary>Steps frames, sleeping between them, until the condition holds or the real-time limit passes.</summary>
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f, float dt = 0.02f)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Step(dt);
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Sends a message, such as OnApplicationPause or OnApplicationQuit, to every live behaviour.</summary>
        public static void Broadcast(string message, object arg = null)
        {
            foreach (MonoBehaviour mb in Behaviours.ToList()) if (!mb.destroyed) mb.CallMessage(message, arg);
        }

        /// <summary>Destroys every object and forgets all timers and coroutines.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Roots.ToList()) g.DestroyTree();
            Roots.Clear(); Behaviours.Clear(); Coroutines.Clear();
            lock (Timers) Timers.Clear();
            while (Posted.TryDequeue(out _)) { }
        }
    }
}
