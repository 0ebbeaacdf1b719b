/*
 * Runs the driving phase. It spawns the player car and connects it to the follow camera, tire
 * smoke, car particles and input listeners. It keeps the game state and raises NewGameState on
 * every change. It also shows or hides the blueprint groups and the challenge entry points.
 * Spawning waits one frame in a coroutine and destroys the previous car first. The current zone is
 * updated from ManagerScenes.ZoneLoaded while the object is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EVP;
using ManagerAudio = Audio.ManagerAudio;
using UnityEngine;

public class ActionPhaseLogic : SceneSingleton<ActionPhaseLogic>
{
	/// <summary>
	/// Holds the state that ResumePause returns to; it is PlayMode until the first pause.
	/// </summary>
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

	private ChallengeType challengeType;

	private ManagerScenes managerScenes;

	public AIM_TireSmoke aim_TireSmoke;

	public CarParticles car_Particles;

	public ManagerAudio.Music_AudioEvent gameMusic;

	/// <summary>
	/// Static, so listeners subscribe without needing a reference to the instance.
	/// </summary>
	public static Action<ActionPhaseLogic.GameState> NewGameState;

	public Action<AIM_CarInput> NewCarInput;

	public Action PaintCarNotAllowed;

	public Action GaragePaintTriggered;

	public Action<CheckpointTemp> GaragePaintExit;

	public static int detectPlayerLayer;

	protected override void Awake()
	{
		base.Awake();
		blueprintsGroup = new List<GameObject>();
		// Starting true means groups registered before any ToggleBlueprints call are shown.
		lastToggleBlueprints = true;
	}

	/// <summary>
	/// Starts as PlayMode, the enum's first value, until SetGameState first runs.
	/// </summary>
	public ActionPhaseLogic.GameState gameState { get; private set; }

	private void OnEnable()
	{
		// Subscribed only while enabled, so currentZone keeps the last zone loaded during that
		// time.
		ManagerScenes.ZoneLoaded += NewZoneLoaded;
	}

	public Zone currentZone { get; private set; }

	private void OnDisable()
	{
		// Unsubscribing here keeps the static event from calling a disabled or destroyed instance.
		ManagerScenes.ZoneLoaded -= NewZoneLoaded;
	}

	private void Start()
	{
		if (SpawnSelectedCarAtStart)
		{
			SpawnPlayerSecureSelectedCar();
		}
	}

	private void NewZoneLoaded(Zone zone)
	{
		currentZone = zone;
	}

	public void DisableTrafficMode()
	{
		trafficSpawner.SetActive(false);
		trafficMain.SetActive(false);
	}

	public void SpawnPlayerSecureSelectedCar()
	{
		StartCoroutine(SecureSpawnCar(ManagerPlayerData.Instance.GetDefaultPlayerInfo().GetPlayerSelectedCar()));
	}

	private IEnumerator SecureSpawnCar(CarID _carID)
	{
		// Yields once so the car is spawned on the next frame, not during the call.
		yield return null;
		SpawnCar(_carID);
	}

	public void SpawnSecureCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		StartCoroutine(SecureSpawnCar(carID, pos, rot));
	}

	private IEnumerator SecureSpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		yield return null;
		SpawnCar(carID, pos, rot);
	}

	private void SpawnCar(CarID carID)
	{
		// The one-argument path always uses the city spawn point's position and rotation.
		SpawnCar(carID, CityPositionSpawnPoint.position, CityPositionSpawnPoint.rotation);
	}

	/// <summary>
	/// Replaces the player car with the car's drivable prefab and hands it to the follow camera,
	/// the tire smoke (released from the old car first), the collision effects and the listeners
	/// of its input.
	/// </summary>
	private void SpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		// Unity's Destroy takes effect at the end of the frame, so the old car still exists while
		// the new one is set up.
		DeleteLastCar();
		PlayerCar = Instantiate(ManagerCarInfo.Instance.GetCarInfoByCarID(carID).carPrefab_Drivable, pos, rot);
		currentCarInput = PlayerCar.GetComponent<AIM_CarInput>();
		currentActionPhaseCarStatus = PlayerCar.GetComponent<CarStatus_ActionPhase>();
		vehicleCamera.ChangeTarget(PlayerCar.transform);
		aim_TireSmoke.Deinitialize_TireSmoke();
		aim_TireSmoke.Initialize_TireSmoke(PlayerCar.GetComponent<VehicleController>());
		car_Particles.Deinitialize();
		car_Particles.Init();
		// Raised last, after the camera and effects already use the new car; the value passed is
		// null if the prefab has no AIM_CarInput.
		if (NewCarInput != null)
		{
			NewCarInput(currentCarInput);
		}
	}

	public void LaunchGaragePaintTrigger()
	{
		if (GaragePaintTriggered != null)
		{
			GaragePaintTriggered();
		}
	}

	/// <summary>
	/// Hands on the checkpoint index kept while the paint garage ran, if one was kept.
	/// </summary>
	public void LaunchGaragePaintExit()
	{
		if (GaragePaintExit != null)
		{
			GaragePaintExit(FindObjectOfType<CheckpointTemp>());
		}
	}

	private void DeleteLastCar()
	{
		if (PlayerCar != null)
		{
			Destroy(PlayerCar);
		}
	}

	public void CanNotPaintThisCar()
	{
		if (PaintCarNotAllowed != null)
		{
			PaintCarNotAllowed();
		}
	}

	/// <summary>
	/// A group added later takes the state of the last toggle.
	/// </summary>
	public void AddBluePrintGroup(GameObject blueprints)
	{
		// List.Add accepts the same object twice, and RemoveBluePrintGroup then takes out only one
		// entry.
		blueprintsGroup.Add(blueprints);
		blueprints.SetActive(lastToggleBlueprints);
	}

	public void RemoveBluePrintGroup(GameObject blueprints)
	{
		blueprintsGroup.Remove(blueprints);
	}

	public void ToggleBlueprints(bool state)
	{
		lastToggleBlueprints = state;
		for (int i = 0; i < blueprintsGroup.Count; i++)
		{
			blueprintsGroup[i].SetActive(state);
		}
	}

	public void ToggleChallengeEntryPoints(bool state)
	{
		challengeEntryPointGroup.SetActive(state);
	}

	/// <summary>
	/// A challenge type puts the game in ChallengeMode; none takes it back to PlayMode.
	/// </summary>
	public void SetChallengeMode(ChallengeType challengeType)
	{
		// Stored before the state change, so NewGameState listeners that call GetChallengeType see
		// the new type.
		this.challengeType = challengeType;
		SetGameState(challengeType == ChallengeType.none ? GameState.PlayMode : GameState.ChallengeMode);
	}

	public ChallengeType GetChallengeType()
	{
		return challengeType;
	}

	/// <summary>
	/// The state before the pause is kept for ResumePause.
	/// </summary>
	public void PauseGame()
	{
		// Calling PauseGame while already paused stores Paused here, so the next ResumePause
		// leaves the game paused.
		lastGameState = gameState;
		SetGameState(GameState.Paused);
	}

	public void ResumePause()
	{
		SetGameState(lastGameState);
	}

	private void SetGameState(GameState state)
	{
		// Listeners are called even when the new state equals the current one.
		gameState = state;
		if (NewGameState != null)
		{
			NewGameState(state);
		}
	}

	public enum GameState
	{
		PlayMode,
		ChallengeMode,
		Paused
	}
}
