using UnityEngine;

/// <summary>
/// The mask over the store's scroll.
/// </summary>
public class ScrollMask : MonoBehaviour
{
}
