/*
 * Component storing the green and yellow light durations for a traffic light group.
 */
using UnityEngine;

public class TSTrafficLightGroupManager: MonoBehaviour
{
    public float greenLightTime;
    public float yellowLightTime;
}
