using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reference hub of the garage triggers and the car loader, from another design: its members hand
/// on to ActionPhaseLogic (the player car) and ManagerScenes (scene loads and the spawn point). One
/// sits on the player car, where carControllerCarStatus reaches the car's state.
/// </summary>
public class ReferencesGatherer : MonoBehaviour
{
	/// <summary>
	/// The first gatherer found, or a new one when no scene holds any.
	/// </summary>
	public static ReferencesGatherer GetInstance()
	{
		if (ReferencesGatherer.instance == null)
		{
			ReferencesGatherer.instance = UnityEngine.Object.FindObjectOfType<ReferencesGatherer>();
			if (ReferencesGatherer.instance == null)
			{
				ReferencesGatherer.instance = new GameObject("ReferencesGatherer").AddComponent<ReferencesGatherer>();
			}
		}
		return ReferencesGatherer.instance;
	}

	/// <summary>
	/// A car carrying a gatherer registers as the action phase's player car when there is none, so a
	/// car loaded on its own is found a frame later.
	/// </summary>
	private void Awake()
	{
		ActionPhaseLogic actionPhaseLogic = ActionPhaseLogic.Instance;
		if (base.GetComponent<CarStatus>() != null && actionPhaseLogic != null && actionPhaseLogic.PlayerCar == null)
		{
			actionPhaseLogic.PlayerCar = base.gameObject;
		}
	}

	/// <summary>
	/// The gatherer of ActionPhaseLogic's player car; null when there is no such car.
	/// </summary>
	public ReferencesGatherer carController
	{
		get
		{
			ActionPhaseLogic actionPhaseLogic = ActionPhaseLogic.Instance;
			GameObject car = (actionPhaseLogic != null) ? actionPhaseLogic.PlayerCar : null;
			return (car != null) ? car.GetComponent<ReferencesGatherer>() : null;
		}
	}

	public ReferencesGatherer.CarStatusReference carControllerCarStatus
	{
		get
		{
			return new ReferencesGatherer.CarStatusReference(base.GetComponent<CarStatus>());
		}
	}

	/// <summary>
	/// How this car is driven, set by Player or PlayerOffroadChallenge; null until set.
	/// </summary>
	public ReferencesGatherer.ControlMode? controlMode { get; private set; }

	/// <summary>
	/// The car's state, set through eventsCommunicator; null until set.
	/// </summary>
	public AIM_Enums.CarState? carState { get; private set; }

	/// <summary>
	/// This car becomes the player car of the action phase, driven by the player.
	/// </summary>
	public void Player()
	{
		this.SetPlayerCar(ReferencesGatherer.ControlMode.Player);
	}

	/// <summary>
	/// As Player, for an off-road challenge.
	/// </summary>
	public void PlayerOffroadChallenge()
	{
		this.SetPlayerCar(ReferencesGatherer.ControlMode.PlayerOffroadChallenge);
	}

	private void SetPlayerCar(ReferencesGatherer.ControlMode mode)
	{
		ActionPhaseLogic actionPhaseLogic = ActionPhaseLogic.Instance;
		actionPhaseLogic.PlayerCar = base.gameObject;
		actionPhaseLogic.currentActionPhaseCarStatus = base.GetComponent<CarStatus_ActionPhase>();
		this.controlMode = mode;
	}

	public ReferencesGatherer.SingletonHolder singletonHolder = new ReferencesGatherer.SingletonHolder();

	public ReferencesGatherer.ListedScenesDatabase listedScenesDatabase = new ReferencesGatherer.ListedScenesDatabase();

	public ReferencesGatherer.EventsCommunicator eventsCommunicator = new ReferencesGatherer.EventsCommunicator();

	/// <summary>
	/// The spawn-point store, ManagerScenes' spawn point; null when there is no ManagerScenes.
	/// </summary>
	public CarSpawnPoint_DataBase carSpawnPoint_DataBase
	{
		get
		{
			ManagerScenes managerScenes = ManagerScenes.Instance;
			return (managerScenes != null) ? new CarSpawnPoint_DataBase(managerScenes) : null;
		}
	}

	private static ReferencesGatherer instance;

	public enum ControlMode
	{
		Player,
		PlayerOffroadChallenge
	}

	public class CarStatusReference
	{
		public CarStatusReference(CarStatus carStatus)
		{
			this.CarStatus = carStatus;
		}

		public CarStatus CarStatus { get; private set; }
	}

	public class SingletonHolder
	{
		/// <summary>
		/// The scene loader, ManagerScenes; null when there is no ManagerScenes.
		/// </summary>
		public DynamicMapReferenceHolder dynamicMapReference
		{
			get
			{
				ManagerScenes managerScenes = ManagerScenes.Instance;
				return (managerScenes != null) ? new DynamicMapReferenceHolder(managerScenes) : null;
			}
		}
	}

	public class EventsCommunicator
	{
		/// <summary>
		/// Sets the state of the player car, if there is one.
		/// </summary>
		public void ChangeCarStatus(AIM_Enums.CarState carState)
		{
			ReferencesGatherer car = ReferencesGatherer.GetInstance().carController;
			if (car != null)
			{
				car.carState = carState;
			}
		}
	}

	/// <summary>
	/// One entry per Scenes value: scenes are loaded by their name, and Id is the value's number.
	/// </summary>
	public class ListedScenesDatabase
	{
		public ListedScenesDatabase()
		{
			foreach (Scenes scene in Enum.GetValues(typeof(Scenes)))
			{
				this.sceneDatabase.Add(new ReferencesGatherer.SceneEntry
				{
					Associated_scene = scene,
					Path = scene.ToString(),
					Id = (int)scene
				});
			}
		}

		public List<ReferencesGatherer.SceneEntry> sceneDatabase = new List<ReferencesGatherer.SceneEntry>();
	}

	public class SceneEntry
	{
		public Scenes Associated_scene;

		public string Path;

		public int Id;
	}
}
