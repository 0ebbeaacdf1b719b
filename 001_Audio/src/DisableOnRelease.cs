/*
 * Deactivates its GameObject in Awake whenever Debug.isDebugBuild is false.
 */
using UnityEngine;

public class DisableOnRelease : MonoBehaviour
{
    void Awake()
    {
        if (!Debug.isDebugBuild)
            gameObject.SetActive(false);
    }

}
