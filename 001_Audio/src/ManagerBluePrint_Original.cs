/*
 * Keeps a set of owned blueprint numbers grouped by type and stores it as one string through
 * AIM_ObscuredPrefs under PREFS_KEY. AddBlueprint maps a BlueprintID by its name to a number
 * before storing it. PrefabsPreSaveGame writes the whole set. PrefabsLoadGame replaces the set
 * wholesale, so anything added before a load is dropped.
 */
using System;
using System.Collections.Generic;


public class ManagerBluePrint_Original
{
	private const string KEY_VALUE_SEPARATOR = ">";

	private const string LIST_ELEMENTS_SEPARATOR = ",";

	private const string DICTIONARY_ENTRIES_SEPARATOR = ";";

	private const string PREFS_KEY = "ManagerBluePrint_Original.collectables";

	/// <summary>
	/// Maps each type to its owned numbers; a list holds each number at most once.
	/// </summary>
	private Dictionary<BluePrintType_Original, List<int>> collectables = new Dictionary<BluePrintType_Original, List<int>>();

	public void AddBlueprint(BlueprintID _blueprint)
	{
		AddBlueprint_Original(GetBluePrintType_Original(_blueprint), GetBluePrintID_Original(_blueprint));
	}

	public bool IsOwned_Blueprint(BlueprintID _blueprintID)
	{
		List<int> ids;
		return collectables.TryGetValue(GetBluePrintType_Original(_blueprintID), out ids) && ids.Contains(GetBluePrintID_Original(_blueprintID));
	}

	public void PrefabsPreSaveGame()
	{
		AIM_ObscuredPrefs.SetString(PREFS_KEY, SerializeBlueprints_Original());
	}

	public void PrefabsLoadGame()
	{
		collectables = DeSerializeBlueprints_Original(AIM_ObscuredPrefs.GetString(PREFS_KEY));
	}

	public static BluePrintType_Original GetBluePrintType_Original(BlueprintID blueprintID)
	{
		return default(BluePrintType_Original);
	}

	/// <summary>
	/// Looks up the BlueprintID's name in BlueprintID_Original, so car_013_04 gives 3; Enum.Parse
	/// throws if the name is not there.
	/// </summary>
	public static int GetBluePrintID_Original(BlueprintID _blueprintID)
	{
		return (int)(BlueprintID_Original)Enum.Parse(typeof(BlueprintID_Original), _blueprintID.ToString());
	}

	private void AddBlueprint_Original(BluePrintType_Original collectableType, int collectableId)
	{
		List<int> ids;
		if (!collectables.TryGetValue(collectableType, out ids))
		{
			ids = new List<int>();
			collectables[collectableType] = ids;
		}
		// Adding the same blueprint twice still leaves a single entry.
		if (!ids.Contains(collectableId))
		{
			ids.Add(collectableId);
		}
	}

	public string SerializeBlueprints_Original()
	{
		List<string> entries = new List<string>();
		foreach (KeyValuePair<BluePrintType_Original, List<int>> entry in collectables)
		{
			// Raptor with 0 and 2 gives "-2>0,2"; entries are joined by ";", and an empty set
			// gives an empty string.
			entries.Add((int)entry.Key + KEY_VALUE_SEPARATOR + string.Join(LIST_ELEMENTS_SEPARATOR, entry.Value));
		}
		return string.Join(DICTIONARY_ENTRIES_SEPARATOR, entries);
	}

	public Dictionary<BluePrintType_Original, List<int>> DeSerializeBlueprints_Original(string serializedData)
	{
		Dictionary<BluePrintType_Original, List<int>> result = new Dictionary<BluePrintType_Original, List<int>>();
		// Empty entries are dropped, so an empty string yields an empty dictionary.
		foreach (string entry in serializedData.Split(new[] { DICTIONARY_ENTRIES_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
		{
			// Each entry must contain ">"; a non-numeric key or id makes int.Parse throw.
			string[] keyValue = entry.Split(new[] { KEY_VALUE_SEPARATOR }, StringSplitOptions.None);
			List<int> ids = new List<int>();
			foreach (string id in keyValue[1].Split(new[] { LIST_ELEMENTS_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
			{
				ids.Add(int.Parse(id));
			}
			// A repeated key keeps the last entry's list.
			result[(BluePrintType_Original)int.Parse(keyValue[0])] = ids;
		}
		return result;
	}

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

	public enum BlueprintID_Original
	{
		/// <summary>
		/// Values restart at 0 in every car group, so car_020_01 and car_013_01 both give 0; the
		/// number alone doesn't tell the groups apart.
		/// </summary>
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
		car_005_05 = 4
	}
}
