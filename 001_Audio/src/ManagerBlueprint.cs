using System;
using System.Linq;

/// <summary>
/// Singleton that holds the player's blueprints and also exposes the older-format store through
/// BluePrintsOriginal.
/// </summary>
public class ManagerBlueprint : Singleton<ManagerBlueprint>
{
	/// <summary>
	/// Raised by LaunchNewBlueprintEvent with the ID of the blueprint just gained.
	/// </summary>
	public Action<BlueprintID> OnNewBlueprint;

	private BlueprintInfo[] blueprints;
	/// <summary>
	/// Only this class can replace the older-format store.
	/// </summary>
	public ManagerBluePrint_Original BluePrintsOriginal { get; private set; }

	public override void Awake()
	{
		base.Awake();
		BluePrintsOriginal = new ManagerBluePrint_Original();
		BluePrintsOriginal.PrefabsLoadGame();
		InitializeBlueprints();
		LoadSavedGame();
	}

	private void Start()
	{
	}

	/// <summary>
	/// A game loaded later (the cloud game taken) brings its own records.
	/// </summary>
	private void OnEnable()
	{
		ManagerSaveGame.GameLoaded += LoadSavedGame;
	}

	private void OnDisable()
	{
		ManagerSaveGame.GameLoaded -= LoadSavedGame;
	}

	/// <summary>
	/// One entry per blueprint.
	/// </summary>
	private void InitializeBlueprints()
	{
		blueprints = ((BlueprintID[])Enum.GetValues(typeof(BlueprintID))).Select((BlueprintID id) => new BlueprintInfo(id)).ToArray();
	}

	public void LaunchNewBlueprintEvent(BlueprintID blueprintID)
	{
		// The car's record carries its new count to the car's blueprint unlock; a car outside the
		// catalogue has no record.
		CarID carID = GetBlueprintInfoByID(blueprintID).carID;
		ManagerSaveGame.Instance.GetPersistentByID<CarInfo_DAO>((int)carID)?.BlueprintCounterChanged?.Invoke(GetBlueprintsAmountOwnedByCarID(carID));
		OnNewBlueprint?.Invoke(blueprintID);
	}

	private void LoadSavedGame()
	{
		for (int i = 0; i < blueprints.Length; i++)
		{
			blueprints[i].GetSavedGame();
		}
	}

	public BlueprintInfo[] GetBlueprintsInfo()
	{
		return blueprints;
	}

	public BlueprintInfo[] GetBlueprintsInfoByCarID(CarID carID)
	{
		return blueprints.Where((BlueprintInfo x) => x.carID == carID).ToArray();
	}

	public BlueprintInfo GetBlueprintInfoByID(BlueprintID id)
	{
		return blueprints.FirstOrDefault((BlueprintInfo x) => x.blueprint == id);
	}

	public int GetBlueprintsAmountOwnedByCarID(CarID carID)
	{
		return blueprints.Count((BlueprintInfo x) => x.carID == carID && x.persistentData.owned);
	}

	/// <summary>
	/// The number the toast shows for a blueprint: how many of its car's blueprints are owned.
	/// </summary>
	public int GetBlueprintsMultiplier(BlueprintID blueprintID)
	{
		return GetBlueprintsAmountOwnedByCarID(GetBlueprintInfoByID(blueprintID).carID);
	}
}
