using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Tortanix.Scripts.AssetBundle
{
    /// <summary>
    /// Downloads game bundles into the cache and keeps the loaded ones, by URL. A download in
    /// progress is found with GetWWW.
    /// </summary>
    public static class AssetBundleManager
    {
        private static readonly Dictionary<string, WWW> Downloads = new Dictionary<string, WWW>();
        private static readonly Dictionary<string, UnityEngine.AssetBundle> Loaded = new Dictionary<string, UnityEngine.AssetBundle>();

        /// <summary>
        /// The folder of the bundles built for this platform.
        /// </summary>
        public static string Platform
        {
            get { return Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android"; }
        }

        public static WWW GetWWW(string url)
        {
            WWW www;
            return Downloads.TryGetValue(url, out www) ? www : null;
        }

        /// <summary>
        /// Loads the bundle from the cache, or downloads it, reporting progress from 0 to 1. A
        /// bundle already loaded completes at once.
        /// </summary>
        public static IEnumerator DownloadAssetBundle(string url, Hash128 hash, Action<float> onProgress, Action onComplete, Action onError)
        {
            if (!Loaded.ContainsKey(url))
            {
                WWW www = WWW.LoadFromCacheOrDownload(url, hash);
                Downloads[url] = www;
                while (!www.isDone)
                {
                    if (onProgress != null) onProgress(www.progress);
                    yield return null;
                }
                Downloads.Remove(url);
                if (www.error != null)
                {
                    Debug.LogError(www.error + " " + url);
                    if (onError != null) onError();
                    yield break;
                }
                Loaded[url] = www.assetBundle;
            }
            if (onProgress != null) onProgress(1f);
            if (onComplete != null) onComplete();
        }

        public static void Unload(string url, bool unloadAllLoadedObjects)
        {
            UnityEngine.AssetBundle bundle;
            if (Loaded.TryGetValue(url, out bundle))
            {
                bundle.Unload(unloadAllLoadedObjects);
                Loaded.Remove(url);
            }
        }
    }
}
