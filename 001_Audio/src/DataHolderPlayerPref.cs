using UnityEngine;

/// <summary>
/// Keeps a record's text in preferences under its id, with the id of the object it belongs to.
/// </summary>
public static class DataHolderPlayerPref
{
	public static void SetData(string id, string text, string objectId)
	{
		PlayerPrefs.SetString(id, text);
		PlayerPrefs.SetString(id + "_object", objectId);
	}

	public static string GetData(string id)
	{
		return PlayerPrefs.GetString(id);
	}
}
