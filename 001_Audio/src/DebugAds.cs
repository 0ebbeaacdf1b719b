using UnityEngine;

/// <summary>
/// The ads debug view.
/// </summary>
public class DebugAds : MonoBehaviour
{
}
