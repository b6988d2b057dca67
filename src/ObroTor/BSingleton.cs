using UnityEngine;

/// <summary>
/// Lazy singleton: the first Instance read searches the scene, and Awake registers the object
/// only when none is cached yet. It stands in the global namespace, so that ObroTor and the
/// lobby, slot and mini-game files all reach the one class.
/// </summary>
public class BSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            // Returns null when no active object of type T exists, so callers get null instead
            // of an error.
            _instance = (T)FindObjectOfType(typeof(T));

            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }
}
