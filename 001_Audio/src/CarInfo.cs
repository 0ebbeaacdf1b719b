using System;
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

	/// <summary>
	/// Backing field for blueprintCounter, which only this class can set.
	/// </summary>
	private int _blueprintCounter;

	public int blueprintCounter
	{
		get
		{
			return 0;
		}
		private set
		{
		}
	}

	private PlayerInfo currentPlayerInfo;

	private ManagerChallengeData managerChallengedata;

	public void GetCarPrice()
	{
	}

	public void GetSavedGame()
	{
	}

	/// <summary>
	/// Reads data kept in the older save format into the current persistent data, passed by
	/// reference.
	/// </summary>
	private void LoadUnity4SavedData(ref CarInfo_Persistent data_Persistent)
	{
	}

	private void SetDirty_LoadFromUnity4()
	{
	}

	public void InitializeEvents()
	{
	}

	/// <summary>
	/// Pair each InitializeEvents call with this one so the handlers are not registered twice.
	/// </summary>
	public void DeInitializeEvents()
	{
	}

	private void OnDistanceUpdated(float totalDistance)
	{
	}

	private void OnBlueprintsUpdated(int totalBlueprints)
	{
	}

	private void OnChallengeUpdated(ChallengeID challengeID)
	{
	}

	public bool CheckUnlockingCondition()
	{
		return false;
	}
}
