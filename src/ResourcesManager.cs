using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Tortanix.Scripts.AssetBundle;
using UnityEngine;

/// <summary>
/// Loads prefabs and files, and preloads at start: the asset-bundle manifest, then the avatars.
/// OnPreloadAsset reports progress from 0 to 1; OnPreloadAssetFailed reports a failure.
/// </summary>
public class ResourcesManager : BDontDestroySingleton<ResourcesManager>
{
    public const int AvatarCount = 12;

    /// <summary>
    /// Bundle hashes by lowercase bundle name, from the manifest; null until it has loaded.
    /// </summary>
    public static Dictionary<string, Hash128> AssetBundleHash128;

    public event Action<float> OnPreloadAsset;
    public event Action<string> OnPreloadAssetFailed;

    private List<Sprite> _avatars;

    /// <summary>
    /// When a scene that holds another copy is loaded again, as the lobby on the way back from a
    /// game, that copy goes and the preload runs again for the scene's screens.
    /// </summary>
    protected override void Awake()
    {
        LoadedAction = () => Instance.StartCoroutine(Instance.Preload());
        base.Awake();
    }

    private void Start()
    {
        StartCoroutine(Preload());
    }

    private IEnumerator Preload()
    {
        Report(0f);
        string platform = AssetBundleManager.Platform;
        var www = new WWW(GameManager.GameConfig.DomainConfig.AssetBundleUrl + platform + "/" + platform);
        yield return www;
        Dictionary<string, string> manifest = null;
        if (www.error == null)
        {
            try
            {
                manifest = JsonConvert.DeserializeObject<Dictionary<string, string>>(www.text);
            }
            catch (JsonException)
            {
            }
        }
        if (manifest == null)
        {
            if (OnPreloadAssetFailed != null)
            {
                OnPreloadAssetFailed("Không tải được tài nguyên. Vui lòng kiểm tra kết nối mạng và thử lại.");
            }
            yield break;
        }
        var hashes = new Dictionary<string, Hash128>();
        foreach (KeyValuePair<string, string> pair in manifest)
        {
            hashes[pair.Key.ToLower()] = Hash128.Parse(pair.Value);
        }
        AssetBundleHash128 = hashes;
        Report(0.5f);
        yield return null;
        LoadAllAvatar();
        Report(1f);
    }

    private void Report(float percent)
    {
        if (OnPreloadAsset != null)
        {
            OnPreloadAsset(percent);
        }
    }

    /// <summary>
    /// Makes the prefab at path under parent and gives its T, named as the prefab.
    /// </summary>
    public T LoadGameObject<T>(Transform parent, string path) where T : Component
    {
        return LoadGameObject(parent, path).GetComponent<T>();
    }

    public GameObject LoadGameObject(Transform parent, string path)
    {
        var prefab = LoadFile<GameObject>(path);
        GameObject instance = Instantiate(prefab, parent, false);
        instance.name = prefab.name;
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one;
        return instance;
    }

    public T LoadFile<T>(string path) where T : UnityEngine.Object
    {
        return Resources.Load<T>(path);
    }

    public List<Sprite> LoadAllAvatar()
    {
        if (_avatars == null)
        {
            _avatars = new List<Sprite>();
            for (int i = 0; i < AvatarCount; i++)
            {
                _avatars.Add(LoadFile<Sprite>("Avatars/Avatar_" + i));
            }
        }
        return _avatars;
    }

    /// <summary>
    /// The avatar with the given id, its index in LoadAllAvatar; an unknown id gives the first.
    /// </summary>
    public Sprite LoadAvatar(int avatarId)
    {
        List<Sprite> avatars = LoadAllAvatar();
        return avatarId >= 0 && avatarId < avatars.Count ? avatars[avatarId] : avatars[0];
    }
}
