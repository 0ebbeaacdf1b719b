/*
 * Loads distance-reward progress from player prefs by Base64-decoding, decrypting once security
 * keys are set, and parsing JSON into DAO; saving writes the base class's byte buffer as Base64.
 */
using System;
using BrireVio.Utils;
using UnityEngine;

public class DistanceRewardsInfo_Persistent : Data_Persistent
{
	public DistanceRewardInfo_DAO DAO;

	public override void SetDataToFileAndCloud()
	{
		StartCoroutine(SetDataToFileAndCloudRoutine());
	}

	public override void SetDataToFileFromString()
	{
		string stored = GetDataFromPlayerPref();
		byte[] bytes = ((!securityKeysInited) ? Convert.FromBase64String(stored) : Decrypt(Convert.FromBase64String(stored)));
		DAO = JsonUtility.FromJson<DistanceRewardInfo_DAO>(Utils.GetString(bytes));
		// Runs after DAO is replaced so the new record does its load-time check.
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
