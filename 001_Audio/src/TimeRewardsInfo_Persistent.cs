/*
 * Loads the time-reward record from player prefs through Base64, decryption once keys are set, and
 * JSON, and saves it back as Base64 under its id.
 */
using System;
using BrireVio.Utils;
using UnityEngine;

public class TimeRewardsInfo_Persistent : Data_Persistent
{
	public TimeReward_DAO DAO;

	public override void SetDataToFileAndCloud()
	{
		StartCoroutine(SetDataToFileAndCloudRoutine());
	}

	public override void SetDataToFileFromString()
	{
		string stored = GetDataFromPlayerPref();
		byte[] bytes = ((!securityKeysInited) ? Convert.FromBase64String(stored) : Decrypt(Convert.FromBase64String(stored)));
		DAO = JsonUtility.FromJson<TimeReward_DAO>(Utils.GetString(bytes));
		// A record loaded ready to claim raises RewardReadyToClaim here; JSON fills _readyToClaim
		// directly, which bypasses the setter.
		DAO.InitEndCheck();
	}

	public override bool GetDataFromFile()
	{
		return _DataSet;
	}

	public override void SetPlayerPref()
	{
		HasDataSet = true;
		DataHolderPlayerPref.SetData(id, Convert.ToBase64String(_bytesListPP), _objectIDPP);
	}
}
