/*
 * Keeps a camera trailing whichever vehicle VehicleManager reports as current, and re-targets
 * whenever the manager raises onVehicleChanged. On enable it subscribes and adopts any vehicle
 * that is already current. ChangeTarget stores the car's transform and, if the car carries
 * VehicleCameraValues, copies its distance, height and angle and resets SpeedFeedback's baseline.
 * Update then eases the camera toward the car's heading and the set tilt, and places it behind and
 * above the car.
 */
using EVP;
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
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

    private void OnEnable()
    {
        _speedFeedback = GetComponent<SpeedFeedback>();
        vehicleManager = FindObjectOfType<VehicleManager>();
        if (vehicleManager != null)
        {
            vehicleManager.onVehicleChanged += OnVehicleChanged;
            // Called directly because a vehicle chosen before this subscription raises no event.
            if (vehicleManager.currentVehicle != null) OnVehicleChanged(vehicleManager.currentVehicle);
        }
    }

    private void OnDisable()
    {
        if (vehicleManager != null)
        {
            vehicleManager.onVehicleChanged -= OnVehicleChanged;
        }
    }

    private void OnVehicleChanged(VehicleController newVehicle)
    {
        manager_selected_target = newVehicle;
        ChangeTarget(newVehicle != null ? newVehicle.transform : null);
    }

    private void Start()
    {
        if (TargetCamera == null)
        {
            TargetCamera = GetComponentInChildren<Camera>();
        }
    }

    private void Update()
    {
        if (target == null)
        {
            return;
        }
        // Behind the car at distance, up at height, looking down xAngle; the turn follows in smooth
        // seconds and the tilt in xSmooth.
        Transform cam = TargetCamera.transform;
        // SmoothDampAngle takes the short way round, so going from 350 to 10 degrees turns 20
        // degrees and not 340; yVelocity carries the easing between frames.
        float yaw = Mathf.SmoothDampAngle(cam.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
        float pitch = Mathf.SmoothDampAngle(cam.eulerAngles.x, xAngle, ref xVelocity, xSmooth);
        Quaternion rotation = Quaternion.Euler(pitch, yaw, 0f);
        // Subtracting the view direction puts the camera back along its line of sight: with pitch
        // 0, distance 6 and height 2 it sits 6 units behind and 2 above the car, and a downward
        // pitch lifts it higher still.
        cam.SetPositionAndRotation(target.position + Vector3.up * height - rotation * Vector3.forward * distance, rotation);
    }

    public void ChangeTarget(Transform t)
    {
        target = t;
        // A null target halts Update's movement, but the last rigidbody and settings are kept.
        if (target == null)
        {
            return;
        }
        targetRigidbody = target.GetComponent<Rigidbody>();
        cameraSettings = target.GetComponent<VehicleCameraValues>();
        if (cameraSettings != null)
        {
            ApplyValuesFromCar(cameraSettings);
        }
    }

    private void ApplyValuesFromCar(VehicleCameraValues camValues)
    {
        distance = camValues.distance;
        height = camValues.height;
        xAngle = camValues.xAngle;
        // A rigidbody named in the car's values replaces the one found on the target's own object.
        if (camValues.targetRigidbody != null)
        {
            targetRigidbody = camValues.targetRigidbody;
        }
        if (_speedFeedback != null)
        {
            _speedFeedback.ResetOriginalParameters(camValues);
        }
    }

    /// <summary>
    /// The body that moves the followed car.
    /// </summary>
    public Rigidbody GetTargetRigidbody()
    {
        return targetRigidbody;
    }

    public Transform GetTarget()
    {
        return target;
    }
}
