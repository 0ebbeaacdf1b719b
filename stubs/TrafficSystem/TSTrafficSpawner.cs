// Stand-in for the traffic-system asset's spawner (TSTrafficSpawner): the number of cars it aims
// to keep on the road and the number it has on the road now.
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour
{
    public int desiredVehicleCount;
    public int currentVehicleCount;
}
