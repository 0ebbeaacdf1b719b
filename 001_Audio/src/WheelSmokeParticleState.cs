using UnityEngine;

/// <summary>
/// Serializable so both timers appear in the Inspector; both start at zero.
/// </summary>
[System.Serializable]
public class WheelSmokeParticleState
{
    public float timeSkiding = 0;
    public float timeSinceLastParticle = 0;
    // Size and alpha of the last smoke particle emitted for this wheel.
    public float lastSize = 0;
    public float lastAlpha = 0;
}
