using UnityEngine;

public class VsyncCount : MonoBehaviour
{
    /// <summary>
    /// Unity runs Awake before any Start, so settings made here come before first-frame setup.
    /// </summary>
    private void Awake()
    {
        // No count is set for this game: 0 turns v-sync off, so Application.targetFrameRate
        // governs the frame rate.
        QualitySettings.vSyncCount = 0;
    }
}
