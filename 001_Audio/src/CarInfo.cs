using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class CarInfo
{
	public CarID carID;

	/// <summary>
	/// Distance for this session only, not the saved total.
	/// </summary>
	public float distanceWithThisCarThisSession;

	public Color defaultCarPaintColor;

	public bool changePaintAllowed;

	public CarInfo_DAO carPersistentData;

	public CarPrice carPrice;

	public GameObject carPrefab_Drivable;

	public GameObject carPrefab_Dummy;

	public Sprite sprite;

	public Sprite blueprint;

	public bool carAlertEnabled;

	/// <summary>
	/// What the distance driven with this car counts for on its unlock card.
	/// </summary>
	public float gymMultiplier = 1f;

	public Rarity rarity;

	/// <summary>
	/// Unlock-card layout: the width of the car icon beside the video badge, the material of a
	/// locked car, the rows shown beside the distance one and the distance of the altitude form.
	/// </summary>
	public int iconVideoOffset;

	public Material locked;

	public RequirementType[] additionalReqs = new RequirementType[0];

	public int distanceAlt;

	/// <summary>
	/// The row's distance to unlock, in miles; set by ManagerCarInfo.
	/// </summary>
	[NonSerialized]
	public float distanceInMilesRequired;

	/// <summary>
	/// Backing field for blueprintCounter, which only this class can set.
	/// </summary>
	private int _blueprintCounter;

	public int blueprintCounter
	{
		get
		{
			return _blueprintCounter;
		}
		private set
		{
			_blueprintCounter = value;
		}
	}

	private PlayerInfo currentPlayerInfo;

	private ManagerChallengeData managerChallengedata;

	public void GetCarPrice()
	{
		carPrice = ManagerData.Instance.carsQuery.carPrices.FirstOrDefault((CarPrice x) => x.car_id == carID);
	}

	/// <summary>
	/// Takes the car's record from the save game, or makes and registers a new one.
	/// </summary>
	public void GetSavedGame()
	{
		carPersistentData = ManagerSaveGame.Instance.GetPersistentByID<CarInfo_DAO>((int)carID);
		if (carPersistentData == null)
		{
			carPersistentData = CarFactory.CreateNewCarInfo(carID);
			ManagerSaveGame.Instance.Add_PersitentData(carPersistentData);
		}
	}

	/// <summary>
	/// Reads data kept in the older save format into the current persistent data, passed by
	/// reference.
	/// </summary>
	private void LoadUnity4SavedData(ref CarInfo_Persistent data_Persistent)
	{
		carPersistentData = data_Persistent.carInfoDAO;
	}

	private void SetDirty_LoadFromUnity4()
	{
	}

	public void InitializeEvents()
	{
		currentPlayerInfo = ManagerPlayerData.Instance.GetDefaultPlayerInfo();
		managerChallengedata = ManagerChallengeData.Instance;
		currentPlayerInfo.playerPersistentData.TotalDistanceChanged += OnDistanceUpdated;
		carPersistentData.BlueprintCounterChanged += OnBlueprintsUpdated;
		managerChallengedata.ChallengeCompleted += OnChallengeUpdated;
	}

	/// <summary>
	/// Pair each InitializeEvents call with this one so the handlers are not registered twice.
	/// </summary>
	public void DeInitializeEvents()
	{
		currentPlayerInfo.playerPersistentData.TotalDistanceChanged -= OnDistanceUpdated;
		carPersistentData.BlueprintCounterChanged -= OnBlueprintsUpdated;
		managerChallengedata.ChallengeCompleted -= OnChallengeUpdated;
	}

	private void OnDistanceUpdated(float totalDistance)
	{
		CheckUnlockingCondition();
	}

	private void OnBlueprintsUpdated(int totalBlueprints)
	{
		blueprintCounter = totalBlueprints;
		CheckUnlockingCondition();
	}

	private void OnChallengeUpdated(ChallengeID challengeID)
	{
		CheckUnlockingCondition();
	}

	/// <summary>
	/// A locked car unlocks when every requirement of one of its row's ways is met by the
	/// distance driven, the blueprints found or the challenges completed; ways that ask for
	/// currency are bought instead.
	/// </summary>
	public bool CheckUnlockingCondition()
	{
		if (ManagerSaveGame.Instance.IsCarUnlocked(carID))
		{
			return false;
		}
		foreach (Requirement[] requirementSet in carPrice.requirements)
		{
			if (requirementSet.All(IsRequirementMet))
			{
				ManagerSaveGame.Instance.UnlockCar(carID);
				return true;
			}
		}
		return false;
	}

	private bool IsRequirementMet(Requirement requirement)
	{
		switch (requirement.requirementType)
		{
		case RequirementType.distance:
			return currentPlayerInfo.playerPersistentData.totalMetersDriven >= requirement.valueToFinish;
		case RequirementType.blueprints:
			return blueprintCounter >= requirement.valueToFinish;
		case RequirementType.challenge:
			return carPrice.challenge_list.All((ChallengeID challengeID) => ManagerSaveGame.Instance.persistent_ChallengeInfo.Exists((Data_Persistent x) => ((ChallengeInfo_DAO)x).challengeID == challengeID && ((ChallengeInfo_DAO)x).completed));
		default:
			return false;
		}
	}
}
