using System;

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
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void InitializeBlueprints()
	{
	}

	public void LaunchNewBlueprintEvent(BlueprintID blueprintID)
	{
	}

	private void LoadSavedGame()
	{
	}

	public BlueprintInfo[] GetBlueprintsInfo()
	{
		return null;
	}

	public BlueprintInfo[] GetBlueprintsInfoByCarID(CarID carID)
	{
		return null;
	}

	public BlueprintInfo GetBlueprintInfoByID(BlueprintID id)
	{
		return null;
	}

	public int GetBlueprintsAmountOwnedByCarID(CarID carID)
	{
		return 0;
	}
}
