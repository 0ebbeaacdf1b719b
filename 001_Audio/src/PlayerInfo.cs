/*
 * Wraps the player's persistent record, reading and writing currency, the selected car and
 * distance through playerPersistentData.data. A new profile is created, credited with 2500, and
 * then saved through a temporary Garage_PlayerDataManipulation object.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerInfo
{
	public PlayerInfo_DAO playerPersistentData;

	public float OtherPlayerInfoStuff_EXAMPLE;

	public int flyFeatureUsedCounter;

	public void GetSavedGame()
	{
		LoadUnity4SavedData(ref playerPersistentData.data);
	}

	public void InitializePlayerData()
	{
		// A fresh record replaces any existing one, so it must exist before AddCurrency writes
		// into it.
		playerPersistentData = new PlayerInfo_DAO();
		AddCurrency(2500);
		SetDirty_LoadFromUnity4();
	}

	/// <summary>
	/// Adds, then clamps to 9999999 and returns false when clamped: 9999000 plus 2500 stores
	/// 9999999 and returns false.
	/// </summary>
	public bool AddCurrency(int quantity)
	{
		playerPersistentData.data.currencyQuantity += quantity;
		if (playerPersistentData.data.currencyQuantity > 9999999)
		{
			playerPersistentData.data.currencyQuantity = 9999999;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Refuses and leaves the balance unchanged when the result would go below zero; removing
	/// exactly the balance is allowed.
	/// </summary>
	public bool RemoveCurrency(int quantity)
	{
		if (playerPersistentData.data.currencyQuantity - quantity < 0)
		{
			return false;
		}
		playerPersistentData.data.currencyQuantity -= quantity;
		return true;
	}

	public float GetPlayerDistanceDrivenFormatted()
	{
		// Divides the stored distance by 1000, which the caller labels as kilometres.
		return playerPersistentData.data.playerRunningStats.playerDistanceDriven / 1000f;
	}

	public CarID GetPlayerSelectedCar()
	{
		return playerPersistentData.data.carIDSelected;
	}

	public void SetUsedPhotoModeFrom(ManagerAnalytics.PhotoMode_Use photomode_use)
	{
	}

	private void LoadUnity4SavedData(ref PlayerInfo_Persistent _data_Persistent)
	{
		playerPersistentData.data.playerName = _data_Persistent.playerName;
		playerPersistentData.data.paintColorsInts_hexVersion = _data_Persistent.paintColorsInts_hexVersion;
		playerPersistentData.data.carIDSelected = _data_Persistent.carIDSelected;
		playerPersistentData.data.currencyQuantity = _data_Persistent.currencyQuantity;
		playerPersistentData.data.setDirty = _data_Persistent.setDirty;
		playerPersistentData.data.equipedBackpack = _data_Persistent.equipedBackpack;
	}

	private void SetDirty_LoadFromUnity4()
	{
		GameObject gameObject = new GameObject("PlayerInfo_DAO instance");
		gameObject.AddComponent<Garage_PlayerDataManipulation>();
		gameObject.GetComponent<Garage_PlayerDataManipulation>().SaveAndApplyPlayerData(this);
	}
}
