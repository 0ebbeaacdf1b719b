using UnityEngine;

/// <summary>
/// Serializable so both timers appear in the Inspector; both start at zero.
/// </summary>
[System.Serializable]
public class WheelSmokeParticleState
{
    public float timeSkiding = 0;
    public float timeSinceLastParticle = 0;
}
