using System;
using UnityEngine;

/// <summary>
/// Description: 
/// Thread-safe, can be derived, can be inherited from partial class.
/// Does not support inheritance of inheritance 
/// (might not be usefull anyway because the instance is static and would no longer be limited to a single instance)
/// </summary>
/// <typeparam name="T"></typeparam>
public class BDontDestroySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    #region BDontDestroySingleton

    /// <summary>
    /// Holds the Singleton instance.
    /// </summary>
    private static T instance = null;

    public Action LoadedAction;

    private static readonly object Padlock = new object();

    /// <summary>
    /// Gets the instance of the Singleton.
    /// </summary>
    public static T Instance
    {
        get
        {
            lock (Padlock)
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance != null)
                    {
                        DontDestroyOnLoad(instance.gameObject);
                    }
                }
                return instance;
            }
        }
    }

    /// <summary>
    /// Clears the instance so a new object can register in its Awake.
    /// </summary>
    public static void OnSingletonDestroyed()
    {
        instance = null;
    }

    #endregion BDontDestroySingleton

    #region Mono Event
    /// <summary>
    /// Unity callback, Setups the instance of the Singleton.
    /// </summary>
    protected virtual void Awake()
    {
        // The first instance wins and survives scene loads. Later copies are destroyed
        // immediately, so Instance keeps pointing at the original. Instance is null until the
        // first Awake, unless Instance found the object in the scene before then.
        if (instance == null)
        {
            instance = GetComponent<T>();
            DontDestroyOnLoad(this.gameObject);
        }
        else if (this != instance)
        {
            if (LoadedAction != null)
            {
                LoadedAction();
            }
            DestroyImmediate(this.gameObject);
        }
    }

    /// <summary>
    /// Unity callback.
    /// </summary>
    protected virtual void OnDestroy()
    {
    }
    #endregion
}
