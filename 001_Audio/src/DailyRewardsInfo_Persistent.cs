/*
 * Restores a daily-reward record from player prefs through Base64, decryption once security keys
 * are set, and JSON, and saves it back as Base64 under its id.
 */
using System;
using BrireVio.Utils;
using UnityEngine;

public class DailyRewardsInfo_Persistent : Data_Persistent
{
	public DailyRewardInfo_DAO DAO;

	public DailyRewardsInfo_Persistent()
	{
	}

	public override void Init(int id)
	{
		Init("TimeRewards", id);
	}

	public DailyRewardsInfo_Persistent(int id)
	{
		Init(id);
	}

	public override void SetDataToFileAndCloud()
	{
		StartCoroutine(SetDataToFileAndCloudRoutine());
	}

	public override void SetDataToFileFromString()
	{
		string stored = GetDataFromPlayerPref();
		// Decryption runs only once securityKeysInited is true; before then the stored text is
		// read as plain Base64.
		byte[] bytes = ((!securityKeysInited) ? Convert.FromBase64String(stored) : Decrypt(Convert.FromBase64String(stored)));
		DAO = JsonUtility.FromJson<DailyRewardInfo_DAO>(Utils.GetString(bytes));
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
