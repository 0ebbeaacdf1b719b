/*
 * Component holding camera values for a vehicle: the target rigidbody, plus distance, height and
 * x-angle with preset defaults.
 */
using UnityEngine;

public class VehicleCameraValues : MonoBehaviour {

    public Rigidbody targetRigidbody;
    public float distance = 6.4f;
    public float height = 1.4f;
    public float xAngle = 10;
}
