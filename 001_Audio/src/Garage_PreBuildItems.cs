using UnityEngine;

/// <summary>
/// The object RemoteConfig creates a minute into the session when items are pre-built.
/// </summary>
public class Garage_PreBuildItems : MonoBehaviour
{
}
