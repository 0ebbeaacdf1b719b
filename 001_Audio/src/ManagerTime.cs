using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game's time manager: the last day seen is kept in PlayerPrefs.
/// </summary>
public class ManagerTime : TimeManager
{
	public const string LAST_DATE_KEY = "TimeManager_LastDateTime";

	public override void Save()
	{
		PlayerPrefs.SetString(LAST_DATE_KEY, lastDateTime.ToString("o", CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// With nothing saved the last day is the earliest date, so the first day counts as new.
	/// </summary>
	public override void Load()
	{
		DateTime saved;
		lastDateTime = DateTime.TryParse(PlayerPrefs.GetString(LAST_DATE_KEY, ""), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out saved) ? saved : default(DateTime);
	}

	public override object GetData()
	{
		return lastDateTime;
	}
}
