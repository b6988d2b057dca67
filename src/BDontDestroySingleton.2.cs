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
    private static T instance;

    public Action LoadedAction;

    private static readonly object Padlock = new object();

    public static T Instance
    {
        get
        {
            lock (Padlock)
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }
    }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != instance)
        {
            if (LoadedAction != null)
            {
                LoadedAction();
            }
            Destroy(gameObject);
        }
    }
}
