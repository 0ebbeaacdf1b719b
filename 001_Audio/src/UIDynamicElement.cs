using UnityEngine;

/// <summary>
/// A UI element under a UIDynamicParent, which collects it at Start.
/// </summary>
public class UIDynamicElement : MonoBehaviour
{
}
