/*
 * Component linking a traffic spawner to a pivot Transform, both assigned in the inspector.
 */
using UnityEngine;

public class TrafficSpawnerSpeedBehaviour : MonoBehaviour
{
    public TSTrafficSpawner trafficSpawner;
    public Transform trafficSpawnerPivot;
}
