// Stand-in for Unity's asset and engine component types: sprites, textures, text assets, audio,
// animation, particles, renderers, colliders, cameras and asset bundles. Nothing draws or plays;
// each keeps the state that the code sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
        /// <summary>
        /// Nothing is decoded: any non-empty array gives true, while Unity decodes PNG or JPG data
        /// into the texture and returns false for bytes it cannot read.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset() { text = ""; }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public void Play() { }
        public void Stop() { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void Play(string stateName) { }
        public void StopPlayback() { }
    }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class AnimationClip : Object
    {
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Renderer : Component
    {
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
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
        /// <summary>An orthographic camera over the whole screen, with its centre at the transform's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    public struct Hash128
    {
        private readonly string value;
        private Hash128(string value) { this.value = value; }
        /// <summary>
        /// The string is kept as given and not parsed, so two spellings of one hash, such as upper
        /// and lower case, count as different here, unlike Unity.
        /// </summary>
        public static Hash128 Parse(string hashString) { return new Hash128(hashString); }
        public override string ToString() { return value ?? "00000000000000000000000000000000"; }
    }

    /// <summary>Asset bundles are engine content: loading one gives placeholders named after their paths.</summary>
    public class AssetBundle : Object
    {
        /// <summary>
        /// The flag is ignored and only this bundle is marked destroyed, whereas Unity also
        /// destroys the loaded assets when the flag is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }
}

namespace UnityEngine
{
    /// <summary>The cache of downloaded asset bundles, by URL and version hash.</summary>
    public static class Caching
    {
        /// <summary>
        /// The cache lives only in memory for the life of the process, unlike Unity's cache, which
        /// is kept on disk between runs.
        /// </summary>
        private static readonly HashSet<string> cached = new HashSet<string>();
        public static bool IsVersionCached(string url, Hash128 hash) { lock (cached) return cached.Contains(url + "#" + hash); }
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
            // Any successful download gives a bundle here, whatever its bytes hold, while Unity
            // gives no bundle for data that is not one.
            if (err == null) assetBundle = new AssetBundle { name = url };
            progress = 1f;
            isDone = true;
        }

        public void Dispose() { }
    }
}
