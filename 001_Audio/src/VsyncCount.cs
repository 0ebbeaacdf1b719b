using UnityEngine;

public class VsyncCount : MonoBehaviour
{
    /// <summary>
    /// Unity runs Awake before any Start, so settings made here come before first-frame setup.
    /// </summary>
    private void Awake()
    {
    }
}
