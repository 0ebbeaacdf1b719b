/*
 * Each LateUpdate turns the target rigidbody's speed into camera effects. It smooths the speed
 * into a 0–1 factor that widens the field of view, pulls the camera back, lowers its angle and
 * jitters its height. Distance, height and angle are always rebuilt from stored base values rather
 * than from the camera's current ones. These bases are captured from VehicleCamera in Start and
 * can be replaced through UpdateCameraValues or ResetOriginalParameters.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(VehicleCamera))]
public class SpeedFeedback : MonoBehaviour
{
    private VehicleCamera _vehicleCamera;
    private ActionPhaseLogic actionPhaseLogic;
    private Camera _mainCamera;

    public float minFOV;

    public float maxFOV;

    [Range(0.01f, 2f)]
    public float smoothness;

    [Range(0.01f, 1f)]
    public float maxDollyDistance;

    [Range(0.01f, 0.5f)]
    public float maxDollyAngle;

    [Range(0.1f, 0.5f)]
    public float verticalShaking;

    [Range(3f, 8f)]
    public float fovShaking;

    [Range(0.5f, 4f)]
    public float fovShakingUmbral;

    public float baseSpeed;

    [Range(0.01f, 0.8f)]
    public float speedInterpolation;

    private float actualSpeed;
    private float oldSpeed;
    private float actualFOV;
    private float originalDistance;
    private float originalAngle;
    private float originalHeight;

    void Start()
    {
        _vehicleCamera = GetComponent<VehicleCamera>();
        // Prefers the camera VehicleCamera targets and falls back to the first Camera among its
        // children.
        _mainCamera = _vehicleCamera.TargetCamera != null ? _vehicleCamera.TargetCamera : GetComponentInChildren<Camera>();
        actionPhaseLogic = ActionPhaseLogic.Instance;
        // The field of view eases out from its narrowest value on the first frames.
        actualFOV = minFOV;
        UpdateCameraValues();
    }

    public void UpdateCameraValues()
    {
        // LateUpdate overwrites these camera fields, so calling this while moving records the
        // already scaled values as the new base.
        originalDistance = _vehicleCamera.distance;
        originalHeight = _vehicleCamera.height;
        originalAngle = _vehicleCamera.xAngle;
    }

    void LateUpdate()
    {
        Rigidbody body = _vehicleCamera.GetTargetRigidbody();
        if (body == null)
        {
            return;
        }
        // 0 at rest, 1 from baseSpeed on: the field of view opens, the camera dollies back and lower,
        // and the view shakes; a hard acceleration (over fovShakingUmbral m/s²) also shakes the field of view.
        oldSpeed = actualSpeed;
        // Moves a fixed fraction toward the real speed each frame: with 0.1, a jump from 0 to 20
        // m/s reads 2 after one frame.
        actualSpeed = Mathf.Lerp(actualSpeed, body.velocity.magnitude, speedInterpolation);
        // With baseSpeed 20 and a smoothed speed of 10, the factor is 0.5; any speed above 20
        // gives 1.
        float speedFactor = Mathf.Clamp01(actualSpeed / baseSpeed);
        bool accelerating = (actualSpeed - oldSpeed) / Time.deltaTime > fovShakingUmbral;
        float targetFOV = Mathf.Lerp(minFOV, maxFOV, speedFactor) + (accelerating ? UnityEngine.Random.Range(-fovShaking, fovShaking) * speedFactor : 0f);
        // With smoothness 0.5 at 60 fps, each frame covers about 3.3% of the gap. The clamp keeps
        // the random shake within minFOV to maxFOV.
        actualFOV = Mathf.Clamp(Mathf.Lerp(actualFOV, targetFOV, Time.deltaTime / smoothness), minFOV, maxFOV);
        _mainCamera.fieldOfView = actualFOV;
        // With maxDollyDistance 0.5 at full speed, the distance grows to 1.5 times the base.
        _vehicleCamera.distance = originalDistance * (1f + maxDollyDistance * speedFactor);
        _vehicleCamera.xAngle = originalAngle * (1f - maxDollyAngle * speedFactor);
        // Computed from the base each frame, so the random jitter never accumulates.
        _vehicleCamera.height = originalHeight + UnityEngine.Random.Range(-verticalShaking, verticalShaking) * speedFactor;
    }

    public void ResetOriginalParameters(VehicleCameraValues cameraValues)
    {
        originalDistance = cameraValues.distance;
        originalHeight = cameraValues.height;
        originalAngle = cameraValues.xAngle;
    }
}
