using UnityEngine;

public class BDontDestroySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    #region BDontDestroySingleton

    /// <summary>
    /// Holds the Singleton instance.
    /// </summary>
    private static T instance = null;

    /// <summary>
    /// Gets the instance of the Singleton.
    /// </summary>
    public static T Instance
    {
        get
        {
            return instance;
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
        // first Awake.
        if (instance == null)
        {
            instance = GetComponent<T>();
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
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
