/*
 * Keeps one component of type T alive and gives static access to it. The Instance property
 * searches the scene the first time it is read and caches the result. Awake destroys the game
 * object of any other component of that type. OnDestroy clears the cache so the next read searches
 * again. Because the field sits in a generic class, each closed type T gets its own separate
 * cache.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// Null until Instance finds an object, and reset to null by OnDestroy.
    /// </summary>
    protected static T SharedInstance;
    protected void Awake()
    {
        TryDestroyDuplicate();
    }
    protected bool TryDestroyDuplicate()
    {
        // Reading Instance fills an empty cache, so whichever object the search returns is kept
        // and every other one is destroyed.
        if (this == SingletonMonoBehaviour<T>.Instance)
        {
            return true;
        }
        Object.Destroy(base.gameObject);
        return false;
    }
    public static T Instance
    {
        get
        {
            if (SingletonMonoBehaviour<T>.SharedInstance == null)
            {
                SingletonMonoBehaviour<T>.SharedInstance = (T)Object.FindObjectOfType(typeof(T));
                if (SingletonMonoBehaviour<T>.SharedInstance == null)
                {
                    Debug.LogError(typeof(T) + " is nothing");
                }
            }
            return SingletonMonoBehaviour<T>.SharedInstance;
        }
    }
    protected virtual void OnDestroy()
    {
        if (this == SingletonMonoBehaviour<T>.Instance)
        {
            SingletonMonoBehaviour<T>.SharedInstance = null;
        }
    }
    public static bool SharedInstanceSet
    {
        get
        {
            // Reads the cached field only, so unlike Instance it never searches or logs an error.
            if (null != SingletonMonoBehaviour<T>.SharedInstance)
            {
                return true;
            }
            return false;
        }
    }
    public static Object WrapToInstantiate(Object original)
    {
        return Object.Instantiate(original);
    }
    public static Object WrapToInstantiate(Object original, Vector3 position, Quaternion rotation)
    {
        return Object.Instantiate(original, position, rotation);
    }
}
