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
    }

    public void UpdateCameraValues()
    {
    }

    void LateUpdate()
    {
    }

    public void ResetOriginalParameters(VehicleCameraValues cameraValues)
    {
    }
}
