/*
 * Collects every UIDynamicElement below this canvas, inactive ones included, once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class UIDynamicParent : MonoBehaviour
{
    public Transform staticParent;
    private UIDynamicElement[] dynamicElements;

    private void Start()
    {
        dynamicElements = GetComponentsInChildren<UIDynamicElement>(true);
    }
}
