using System;
using System.Collections.Generic;
using UnityEngine;

public partial class CarStatus_ActionPhase : CarStatus
{
	protected override void Awake()
	{
	}

	protected override void OnEnable()
	{
	}

	protected override void OnDisable()
	{
	}

	private void Start()
	{
	}

	public void Initialize()
	{
	}

	private void FixedUpdate()
	{
	}

	private void Update()
	{
	}

	public void InitializeTrickLists()
	{
	}

	public void CheckFixedUpdateTricks()
	{
	}

	public void CheckGroundedWheels()
	{
	}

	public int GetGroundedWheels()
	{
		int result = default(int);
		return result;
	}

	public bool CheckAnyGroundedWheels()
	{
		bool result = default(bool);
		return result;
	}

	public void ToggleFrontLights()
	{
	}

	private void OnDayNightStateChaned(DayNightManager.DayNightState state)
	{
	}

	public void SetFrontLights(bool state)
	{
	}

	public bool IsBraking()
	{
		bool result = default(bool);
		return result;
	}

	public bool IsReversing()
	{
		bool result = default(bool);
		return result;
	}

	public void CicleTroughCameras()
	{
	}

	private void ChangeToCameraByIndex(int index)
	{
	}

	public void ChangeToCamera(GameplayCameraView cameraView)
	{
	}

	private void ChangeCameraMode(CamerasConfiguration cameraconf)
	{
	}

	private void CameraChangedMetric()
	{
	}

	public void PrepareInteriorView()
	{
	}

	public void PrepareExteriorView()
	{
	}

	public override void ExitGameplayCamera()
	{
	}

	public override void EnterGameplayCamera()
	{
	}

	public override void ToggleCurrentCamera(bool activate)
	{
	}

	public override Camera GetCurrentCamera()
	{
		return null;
	}

	public CarStatus_ActionPhase()
	{
	}

	public AIM_CarInput carInput;

	/// <summary>
	/// Wheels read by the grounding checks; an empty array leaves nothing to count.
	/// </summary>
	public WheelCollider[] wheelCollidersToWatch;

	public bool allWheelsGrounded;

	private List<CarTricks> carTricks_FixedUpdate;

	private CarTricks_Distance carTrick_Distance;

	/// <summary>
	/// Subscribers receive the new front-light state; it may be null with no listeners.
	/// </summary>
	public Action<bool> FrontLightsChanged;

	public GameObject frontLights;

	[Header("Camera")]
	public Transform cameraTarget;

	public GameObject InteriorMesh;

	public GameObject ExteriorMesh;

	public ConfigurableJoint interiorCameraJoint;

	public CamerasConfiguration[] GameplayCameras;

	private int cameraConfiguration;

	private CamerasConfiguration currentCamera;

	private Countdown changeCameraCountdown;
}
