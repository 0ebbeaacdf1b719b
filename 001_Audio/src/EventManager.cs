using UnityEngine;

/// <summary>
/// The object RemoteConfig creates once the remote config is ready.
/// </summary>
public class EventManager : MonoBehaviour
{
}
