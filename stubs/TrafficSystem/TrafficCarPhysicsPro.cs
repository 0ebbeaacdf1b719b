// Stand-in for the traffic-system asset's car physics (TrafficCarPhysicsPro): the car's current
// velocity (set by its physics, here by the host or a test) and the throttle that it is given.
using UnityEngine;

public class TrafficCarPhysicsPro : MonoBehaviour
{
    public float currentVelocity;
    public float throttle = 1f;

    public void Acellerate(float throttle) => this.throttle = throttle;

    // Resumes driving at full throttle.
    public void Acellerate() => throttle = 1f;
}
