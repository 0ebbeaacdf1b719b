/*
 * Asks ManagerCSV to load two CSV sheets, choosing its two flags by whether this object's name
 * contains "Atlas", and then removes this object one second later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadLocalization : MonoBehaviour
{
	private void Awake()
	{
		ManagerCSV.Instance.LoadData(base.gameObject.name.Contains("Atlas"), !base.gameObject.name.Contains("Atlas"), "https://content.example/files/csv/", new List<string>
		{
			"Misiones",
			"Localization"
		});
		base.Invoke("Delete", 1f);
	}

	private void Delete()
	{
		Destroy(base.gameObject);
	}
}
