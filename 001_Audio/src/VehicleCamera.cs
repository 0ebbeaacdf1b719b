using EVP;
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    /// <summary>
    /// Unity serializes these public fields, so the values set in the Inspector are the ones the
    /// component runs with.
    /// </summary>
    public float smooth;
    public float xSmooth;
    public float distance;
    public float height;
    public float xAngle;

    private float yVelocity;
    private float xVelocity;
    private Transform target;
    private Rigidbody targetRigidbody;
    private VehicleManager vehicleManager;
    private VehicleController manager_selected_target;
    private VehicleCameraValues cameraSettings;
    private SpeedFeedback _speedFeedback;

    public Camera TargetCamera;

    /// <summary>
    /// Unity calls OnEnable and OnDisable as a pair, and OnDisable also runs before the object is
    /// destroyed.
    /// </summary>
    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void OnVehicleChanged(VehicleController newVehicle)
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void ChangeTarget(Transform t)
    {
    }

    private void ApplyValuesFromCar(VehicleCameraValues camValues)
    {
    }

    public Transform GetTarget()
    {
        return default(Transform);
    }
}
