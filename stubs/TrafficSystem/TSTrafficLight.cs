// Stand-in for the traffic-system asset's traffic light (TSTrafficLight): the type only.
using UnityEngine;

public class TSTrafficLight : MonoBehaviour
{
}
