using UnityEngine;

/// <summary>
/// Singleton of a Mono
/// </summary>
public class Singleton<T> : MonoBehaviour where T: Component {
  
    /// <summary>
    /// The static field is per closed generic type, so every T has its own instance.
    /// </summary>
    private static T _instance;

    public static T instance { get{ return _instance ? _instance : (_instance = FindObjectOfType<T>()); } }

    public static T Instance { get{ return instance; } }

    /// <summary>
    /// The first instance stays; a later copy destroys its own object at once, so its Awake can
    /// see that it is gone.
    /// </summary>
    public virtual void Awake()
    {
        if (_instance && _instance != this)
        {
            DestroyImmediate(gameObject);
            return;
        }
        _instance = this as T;
    }
}
