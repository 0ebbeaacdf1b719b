using UnityEngine;

/// <summary>
/// Singleton of a Mono that lives in one scene: the last one awoken is the instance.
/// </summary>
public class SceneSingleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T instance { get { return _instance ? _instance : (_instance = FindObjectOfType<T>()); } }

    public static T Instance { get { return instance; } }

    protected virtual void Awake()
    {
        _instance = this as T;
    }
}
