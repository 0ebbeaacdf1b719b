using System.Collections.Generic;


public class ManagerBluePrint_Original
{
	/// <summary>
	/// A serialized entry has the form type&gt;id,id,id and entries are joined by semicolons.
	/// </summary>
	private const string KEY_VALUE_SEPARATOR = ">";

	private const string LIST_ELEMENTS_SEPARATOR = ",";

	private const string DICTIONARY_ENTRIES_SEPARATOR = ";";

	/// <summary>
	/// Owned blueprint numbers grouped by car type in the older save format.
	/// </summary>
	private Dictionary<BluePrintType_Original, List<int>> collectables;

	public void AddBlueprint(BlueprintID _blueprint)
	{
	}

	public bool IsOwned_Blueprint(BlueprintID _blueprintID)
	{
		return false;
	}

	public void PrefabsPreSaveGame()
	{
	}

	public void PrefabsLoadGame()
	{
	}

	public static BluePrintType_Original GetBluePrintType_Original(BlueprintID blueprintID)
	{
		return default(BluePrintType_Original);
	}

	public static int GetBluePrintID_Original(BlueprintID _blueprintID)
	{
		return 0;
	}

	private void AddBlueprint_Original(BluePrintType_Original collectableType, int collectableId)
	{
	}

	public string SerializeBlueprints_Original()
	{
		return null;
	}

	public Dictionary<BluePrintType_Original, List<int>> DeSerializeBlueprints_Original(string serializedData)
	{
		return null;
	}

	/// <summary>
	/// Raptor is the only negative value, so code reading these types must not assume they are all
	/// positive.
	/// </summary>
	public enum BluePrintType_Original
	{
		Raptor = -2,
		None = 0,
		Baylon = 1,
		Hommer = 2,
		Buhaira = 3,
		Limpeza = 4,
		Rubito = 5,
		Traptor = 6,
		Maletillas = 7,
		Ramon = 8,
		Grumete = 9,
		GLA = 10,
		SLS = 11
	}

	/// <summary>
	/// Numbers restart at zero for each car, so a value means nothing without its car type;
	/// car_025_01 and car_020_01 are both 0.
	/// </summary>
	public enum BlueprintID_Original
	{
		car_025_01 = 0,
		car_025_02 = 1,
		car_025_03 = 2,
		car_025_04 = 3,
		car_025_05 = 4,
		car_025_06 = 5,
		car_025_07 = 6,
		car_025_08 = 7,
		car_025_09 = 8,
		car_025_10 = 9,
		car_020_01 = 0,
		car_020_02 = 1,
		car_020_03 = 2,
		car_020_04 = 3,
		car_020_05 = 4,
		car_020_06 = 5,
		car_020_07 = 6,
		car_020_08 = 7,
		car_020_09 = 8,
		car_020_10 = 9,
		car_013_01 = 0,
		car_013_02 = 1,
		car_013_03 = 2,
		car_013_04 = 3,
		car_013_05 = 4,
		car_013_06 = 5,
		car_013_07 = 6,
		car_013_08 = 7,
		car_013_09 = 8,
		car_013_10 = 9,
		car_005_01 = 0,
		car_005_02 = 1,
		car_005_03 = 2,
		car_005_04 = 3,
		/// <summary>
		/// This car has only five blueprints, while the other three have ten.
		/// </summary>
		car_005_05 = 4
	}
}
