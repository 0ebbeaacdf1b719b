using UnityEngine;

/// <summary>
/// Singleton of a Mono
/// </summary>
public class Singleton<T> : MonoBehaviour where T: Component {
  
    /// <summary>
    /// The static field is per closed generic type, so every T has its own instance.
    /// </summary>
    private static T _instance;

    public static T instance { get{ return _instance; } }
}
