/*
 * Runtime state of the player's car during driving. Each physics step counts the watched wheels
 * that touch the ground and feeds the step to the car's tricks, which add distance to the profile.
 * Front lights follow the day/night cycle through an event subscribed in OnEnable and dropped in
 * OnDisable. Gameplay cameras and the interior or exterior mesh switch together, and each switch
 * restarts a countdown that Update ticks. Start calls Initialize so that the trick list and the
 * first camera exist before FixedUpdate and the camera methods use them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class CarStatus_ActionPhase : CarStatus
{
	protected override void Awake()
	{
		base.Awake();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		DayNightManager.StateChanged += OnDayNightStateChanged;
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		DayNightManager.StateChanged -= OnDayNightStateChanged;
	}

	private void Start()
	{
		Initialize();
	}

	public void Initialize()
	{
		InitializeTrickLists();
		ChangeToCameraByIndex(cameraIndex);
		DayNightManager.DayNightState state = DayNightManager.GetState();
		// This reads the current state, so lights start on at dusk or night, unlike the handler,
		// which is given the state being left.
		SetFrontLights(state == DayNightManager.DayNightState.DayToNight || state == DayNightManager.DayNightState.Night);
	}

	private void FixedUpdate()
	{
		CheckGroundedWheels();
		CheckFixedUpdateTricks();
	}

	private void Update()
	{
		changeCameraCountdown?.CheckTime();
	}

	public void InitializeTrickLists()
	{
		// Distance counts above 1 m/s and joins the profile every 100 m.
		carTrick_Distance = new CarTricks_Distance(this)
		{
			velocityThreshold = 1f,
			distanceSaveThreshold = 100f
		};
		carTricks_FixedUpdate = new List<CarTricks> { carTrick_Distance };
	}

	public void CheckFixedUpdateTricks()
	{
		foreach (CarTricks trick in carTricks_FixedUpdate)
		{
			// Inside FixedUpdate, Unity's Time.deltaTime is the fixed step, so distance is speed
			// times that step.
			trick.UpdateTrick(Time.deltaTime);
		}
	}

	public void CheckGroundedWheels()
	{
		// An empty wheel array gives false here, not the trivially true 0 == 0.
		allWheelsGrounded = wheelCollidersToWatch.Length > 0 && GetGroundedWheels() == wheelCollidersToWatch.Length;
	}

	public int GetGroundedWheels()
	{
		int result = 0;
		foreach (WheelCollider wheel in wheelCollidersToWatch)
		{
			if (wheel.isGrounded)
			{
				result++;
			}
		}
		return result;
	}

	public bool CheckAnyGroundedWheels()
	{
		return GetGroundedWheels() > 0;
	}

	public void ToggleFrontLights()
	{
		// The lights object's own active flag is the source of truth for the toggle.
		SetFrontLights(!frontLights.activeSelf);
	}

	/// <summary>
	/// state is the one being left: lights go on leaving Day (dusk, then night) and off leaving Night.
	/// </summary>
	private void OnDayNightStateChanged(DayNightManager.DayNightState state)
	{
		SetFrontLights(state == DayNightManager.DayNightState.Day || state == DayNightManager.DayNightState.DayToNight);
	}

	public void SetFrontLights(bool state)
	{
		frontLights.SetActive(state);
		// Listeners hear the change after the object has already been switched.
		FrontLightsChanged?.Invoke(state);
	}

	public bool IsBraking()
	{
		return carInput.IsBraking();
	}

	public bool IsReversing()
	{
		return carInput.IsReversing();
	}

	public void CicleTroughCameras()
	{
		// The modulo wraps the index, so with three cameras index 2 goes back to 0.
		ChangeToCameraByIndex((cameraIndex + 1) % GameplayCameras.Length);
	}

	private void ChangeToCameraByIndex(int index)
	{
		cameraIndex = index;
		ChangeCameraMode(GameplayCameras[index]);
	}

	public void ChangeToCamera(GameplayCameraView cameraView)
	{
		// This picks the first configuration whose view matches the requested one.
		ChangeToCameraByIndex(Array.FindIndex(GameplayCameras, conf => conf.cameraView == cameraView));
	}

	/// <summary>
	/// Shows the camera and the car's inside or outside; the view counts as used after
	/// TIME_TO_SET_CAMERA_USE seconds.
	/// </summary>
	private void ChangeCameraMode(CamerasConfiguration cameraconf)
	{
		// The old camera is turned off only if it differs, so re-entering the same configuration
		// never blinks it off.
		if (currentCamera != null && currentCamera != cameraconf)
		{
			currentCamera.cameraRef.SetActive(false);
		}
		currentCamera = cameraconf;
		currentCamera.cameraRef.SetActive(true);
		if (currentCamera.shouldRenterInterior)
		{
			PrepareInteriorView();
		}
		else
		{
			PrepareExteriorView();
		}
		// The countdown is created once and restarted on later switches, so only a view kept for
		// the full 15 s gets recorded.
		if (changeCameraCountdown == null)
		{
			changeCameraCountdown = new Countdown(TIME_TO_SET_CAMERA_USE, CameraChangedMetric);
		}
		else
		{
			changeCameraCountdown.Restart();
		}
	}

	private void CameraChangedMetric()
	{
		ManagerAnalytics.Camera_Use cameraUse;
		switch (currentCamera.cameraView)
		{
			case GameplayCameraView.LeftFrontWheelCamera:
				cameraUse = ManagerAnalytics.Camera_Use.wheel;
				break;
			case GameplayCameraView.HoodCamera:
				cameraUse = ManagerAnalytics.Camera_Use.hood;
				break;
			case GameplayCameraView.InteriorCamera:
				cameraUse = ManagerAnalytics.Camera_Use.interior;
				break;
			default:
				cameraUse = ManagerAnalytics.Camera_Use.exterior;
				break;
		}
		// Only the latest qualifying view is kept, and any view not listed counts as exterior.
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.cameraUse = cameraUse;
	}

	public void PrepareInteriorView()
	{
		InteriorMesh.SetActive(true);
		ExteriorMesh.SetActive(false);
	}

	public void PrepareExteriorView()
	{
		InteriorMesh.SetActive(false);
		ExteriorMesh.SetActive(true);
	}

	/// <summary>
	/// Another camera takes over (photo mode): the gameplay one goes off, the car shows outside.
	/// </summary>
	public override void ExitGameplayCamera()
	{
		currentCamera.cameraRef.SetActive(false);
		PrepareExteriorView();
	}

	public override void EnterGameplayCamera()
	{
		// Re-applying the stored configuration turns its camera back on, restores the matching
		// mesh and restarts the countdown.
		ChangeCameraMode(currentCamera);
	}

	public override void ToggleCurrentCamera(bool activate)
	{
		currentCamera.cameraRef.SetActive(activate);
	}

	public override Camera GetCurrentCamera()
	{
		// Passing true also finds a Camera on an inactive child.
		return currentCamera.cameraRef.GetComponentInChildren<Camera>(true);
	}

	public CarStatus_ActionPhase()
	{
	}

	public AIM_CarInput carInput;

	public WheelCollider[] wheelCollidersToWatch;

	public bool allWheelsGrounded;

	private List<CarTricks> carTricks_FixedUpdate;

	private CarTricks_Distance carTrick_Distance;

	public Action<bool> FrontLightsChanged;

	public GameObject frontLights;

	[Header("Camera")]
	public Transform cameraTarget;

	public GameObject InteriorMesh;

	public GameObject ExteriorMesh;

	public ConfigurableJoint interiorCameraJoint;

	public CamerasConfiguration[] GameplayCameras;

	private int cameraIndex;

	private CamerasConfiguration currentCamera;

	private Countdown changeCameraCountdown;

	/// <summary>
	/// As long as the driving-aid countdowns.
	/// </summary>
	private const float TIME_TO_SET_CAMERA_USE = 15f;
}
