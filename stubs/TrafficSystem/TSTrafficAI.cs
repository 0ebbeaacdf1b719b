// Stand-in for the traffic-system asset's car AI (TSTrafficAI): the car's current speed and its
// top speed, in miles per hour.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
    public float currentMPH;
    public float maxMPH;
}
