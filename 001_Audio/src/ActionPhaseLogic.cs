using System;
using System.Collections;
using System.Collections.Generic;
using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

/// <summary>
/// Scene-wide singleton holding the game state, current zone and player car, and raising events
/// when they change.
/// </summary>
public class ActionPhaseLogic : SceneSingleton<ActionPhaseLogic>
{
	private ActionPhaseLogic.GameState lastGameState;

	public bool SpawnSelectedCarAtStart;

	public Transform CityPositionSpawnPoint;

	public VehicleCamera vehicleCamera;

	public GameObject trafficSpawner;

	public GameObject trafficMain;

	[HideInInspector]
	public AIM_CarInput currentCarInput;

	public GameObject PlayerCar;

	[HideInInspector]
	public CarStatus_ActionPhase currentActionPhaseCarStatus;

	public GameObject challengeEntryPointGroup;

	private List<GameObject> blueprintsGroup;

	public GameObject checkpointModeGroup;

	private bool lastToggleBlueprints;

	private ManagerScenes managerScenes;

	public AIM_TireSmoke aim_TireSmoke;

	public CarParticles car_Particles;

	public ManagerAudio.Music_AudioEvent gameMusic;

	/// <summary>
	/// Static, so listeners can subscribe before the scene instance exists; it carries the new
	/// state.
	/// </summary>
	public static Action<ActionPhaseLogic.GameState> NewGameState;

	/// <summary>
	/// Raised with the car input of the newly spawned player car.
	/// </summary>
	public Action<AIM_CarInput> NewCarInput;

	public Action PaintCarNotAllowed;

	public Action GaragePaintTriggered;

	public Action GaragePaintExit;

	/// <summary>
	/// Static layer index shared by every component that checks for the player.
	/// </summary>
	public static int detectPlayerLayer;

	protected override void Awake()
	{
		
	}

	/// <summary>
	/// Only this class can set the state; others read it or listen to NewGameState.
	/// </summary>
	public ActionPhaseLogic.GameState gameState { get; private set; }

	private void OnEnable()
	{
		
	}

	/// <summary>
	/// Only this class can set the zone.
	/// </summary>
	public Zone currentZone { get; private set; }

	private void OnDisable()
	{
		
	}

	private void Start()
	{
	}

	private void NewZoneLoaded(Zone zone)
	{
		
	}

	public void DisableTrafficMode()
	{
		
	}

	public void SpawnPlayerSecureSelectedCar()
	{
		
	}

	/// <summary>
	/// Coroutine that yields once, so the rest runs no earlier than the next frame.
	/// </summary>
	private IEnumerator SecureSpawnCar(CarID _carID)
	{
		yield return null;
	}

	public void SpawnSecureCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		
	}

	/// <summary>
	/// Same one-frame wait as the overload without a position, for a given position and rotation.
	/// </summary>
	private IEnumerator SecureSpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		yield return null;
	}

	private void SpawnCar(CarID carID)
	{
		
	}

	private void SpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		
	}

	public void LaunchGaragePaintTrigger()
	{
		
	}

	public void LaunchGaragePaintExit()
	{
		
	}

	private void DeleteLastCar()
	{
		
	}

	public void CanNotPaintThisCar()
	{
		
	}

	public void AddBluePrintGroup(GameObject blueprints)
	{
		
	}

	public void RemoveBluePrintGroup(GameObject blueprints)
	{
		
	}

	public void ToggleBlueprints(bool state)
	{
		
	}

	public void ToggleChallengeEntryPoints(bool state)
	{
		
	}

	public void SetChallengeMode(ChallengeType challengeType)
	{
		
	}

	public ChallengeType GetChallengeType()
	{
		return default(ChallengeType);
	}

	public void PauseGame()
	{
		
	}

	public void ResumePause()
	{
		
	}

	/// <summary>
	/// PlayMode is free driving, ChallengeMode is an active challenge and Paused is the pause
	/// state.
	/// </summary>
	public enum GameState
	{
		PlayMode,
		ChallengeMode,
		Paused
	}
}
