/*
 * Toggles the default player's unit system between metric and imperial. The label reads Machine
 * for metric and Human otherwise, and the static UnitsChanged action is raised after each switch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIUnitSystemHut : MonoBehaviour
{
	public Text lbUnit;
	public static Action UnitsChanged;
	private void Awake()
	{
		this.lbUnit.text = (ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.units == BrireVio.Utils.UnitSystem.Metric) ? "Machine" : "Human";
	}

	public void ChangeUnitSystem()
	{
		PlayerInfo_DAO record = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;
		record.units = (record.units == BrireVio.Utils.UnitSystem.Metric) ? BrireVio.Utils.UnitSystem.Imperial : BrireVio.Utils.UnitSystem.Metric;
		this.lbUnit.text = (ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.units == BrireVio.Utils.UnitSystem.Metric) ? "Machine" : "Human";
		if (UnitsChanged != null)
		{
			UnitsChanged();
		}
	}
}
