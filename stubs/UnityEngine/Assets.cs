// Stand-in for Unity's asset and engine component types: sprites, textures, text assets, audio,
// animation, particles, renderers, colliders, cameras and asset bundles. Nothing draws or plays;
// each keeps the state that the code sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
    }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        /// <summary>The encoded image bytes that LoadImage was given.</summary>
        public byte[] EncodedData { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>Keeps the bytes; reads the size from a PNG header when there is one.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            EncodedData = data;
            if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return true;
        }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "sprite" };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
    }

    public class TextAsset : Object
    {
        public TextAsset() { text = ""; }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }
    public class Font : Object { }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The state last asked for by Play.</summary>
        public string CurrentState { get; private set; }
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void Play(string stateName) { CurrentState = stateName; }
        public void Play(string stateName, int layer) { CurrentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void StopPlayback() { }
        public void Rebind() { CurrentState = null; }
    }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState
    {
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get; private set; }
        public string CurrentClip { get; private set; }
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool Play() { isPlaying = true; CurrentClip = clip != null ? clip.name : null; return true; }
        public bool Play(string animation) { isPlaying = true; CurrentClip = animation; return true; }
        public bool IsPlaying(string name) { return isPlaying && CurrentClip == name; }
        public void Stop() { isPlaying = false; }
        public void Stop(string name) { if (CurrentClip == name) isPlaying = false; }
        public void Rewind() { }
        public void Sample() { }
        public void CrossFade(string animation) { Play(animation); }
        public int GetClipCount() { return states.Count; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear() { }
        public void Simulate(float t) { }
        public void Emit(int count) { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }
        public Vector2 offset { get; set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>()) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        /// <summary>An orthographic camera over the whole screen, with its centre at the transform's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z);
        }
    }

    public struct Hash128
    {
        private readonly string value;
        private Hash128(string value) { this.value = value; }
        public static Hash128 Parse(string hashString) { return new Hash128(hashString); }
        public bool isValid { get { return !string.IsNullOrEmpty(value); } }
        public override string ToString() { return value ?? "00000000000000000000000000000000"; }
    }

    /// <summary>Asset bundles are engine content: loading one gives placeholders named after their paths.</summary>
    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object { return (T)AssetPlaceholder.Make(name, typeof(T)); }
        public Object LoadAsset(string name) { return AssetPlaceholder.Make(name, typeof(GameObject)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            var r = new AssetBundleRequest { asset = LoadAsset<T>(name) };
            r.Complete();
            return r;
        }
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
        public static AssetBundle LoadFromFile(string path) { return new AssetBundle { name = path }; }
        public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle(); }
    }
    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
    public class AssetBundleManifest : Object { }
}

namespace UnityEngine
{
    /// <summary>The cache of downloaded asset bundles, by URL and version hash.</summary>
    public static class Caching
    {
        private static readonly HashSet<string> cached = new HashSet<string>();
        public static bool IsVersionCached(string url, Hash128 hash) { lock (cached) return cached.Contains(url + "#" + hash); }
        public static bool ClearCache() { lock (cached) cached.Clear(); return true; }
        internal static void Add(string url, Hash128 hash) { lock (cached) cached.Add(url + "#" + hash); }
    }

    /// <summary>
    /// A download. LoadFromCacheOrDownload fetches the URL over HTTP; when it arrives, the bundle
    /// is cached by URL and hash, and assetBundle gives placeholders for its assets.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient();
        public string url { get; private set; }
        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
        public AssetBundle assetBundle { get; private set; }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url)
        {
            this.url = url;
            Start(() => { });
        }

        private WWW(string url, Hash128 hash)
        {
            this.url = url;
            if (Caching.IsVersionCached(url, hash)) { Finish(null, null, hash); return; }
            Start(() => Caching.Add(url, hash), hash);
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url, hash); }

        private void Start(Action onSuccess, Hash128 hash = default(Hash128))
        {
            System.Threading.Tasks.Task.Run(async () =>
            {
                byte[] data = null; string err = null;
                try
                {
                    using (var reply = await Client.GetAsync(url))
                    {
                        data = await reply.Content.ReadAsByteArrayAsync();
                        if (!reply.IsSuccessStatusCode) err = ((int)reply.StatusCode) + " " + reply.ReasonPhrase;
                    }
                }
                catch (Exception ex) { err = ex.Message; }
                Engine.Post(() => { if (err == null) onSuccess(); Finish(data, err, hash); });
            });
        }

        private void Finish(byte[] data, string err, Hash128 hash)
        {
            bytes = data;
            error = err;
            if (err == null) assetBundle = new AssetBundle { name = url };
            progress = 1f;
            isDone = true;
        }

        public void Dispose() { }
    }
}
