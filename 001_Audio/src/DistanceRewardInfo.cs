using System;
using UnityEngine;

// Token: 0x02000151 RID: 337
[Serializable]
public class DistanceRewardInfo : RewardsInfo
{
	/// <summary>
	/// Amount granted when this distance reward is claimed.
	/// </summary>
	public int reward;

	/// <summary>
	/// Distance accumulated for this reward. It is a float, so large totals lose precision.
	/// </summary>
	public float totalDistance;
	public override int quant
	{
		get { return reward; }
	}

	/// <summary>
	/// Takes the distance reward's record from the save game, or a new one (with the older-format
	/// record's values when there is one).
	/// </summary>
	public override void GetSavedGame()
	{
		persistentData = ManagerSaveGame.Instance.GetPersistent<DistanceRewardInfo_DAO>();
		if (persistentData == null)
		{
			persistentData = new DistanceRewardInfo_DAO();
			DistanceRewardsInfo_Persistent legacy = new DistanceRewardsInfo_Persistent();
			legacy.Init(rewardID);
			if (PlayerPrefs.HasKey(legacy.id))
			{
				LoadUnity4SavedData(ref legacy);
			}
			SetDirty_LoadFromUnity4();
		}
		persistentData.rewardID = rewardID;
		persistentData.rewardType = rewardType;
		DistanceRewardInfo_DAO distanceData = (DistanceRewardInfo_DAO)persistentData;
		// A record that is neither counting nor waiting for its claim starts counting.
		if (distanceData.distanceLeft <= 0f && !distanceData.readyToClaim)
		{
			distanceData.distanceLeft = totalDistance;
		}
	}

	/// <summary>
	/// A ready reward grants its credits and counts the distance again; otherwise nothing happens.
	/// </summary>
	public override void Claim()
	{
		if (!persistentData.readyToClaim)
		{
			return;
		}
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().AddCurrency(reward);
		((DistanceRewardInfo_DAO)persistentData).distanceLeft = totalDistance;
		base.Claim();
	}

	private void LoadUnity4SavedData(ref DistanceRewardsInfo_Persistent _data_Persistent)
	{
		_data_Persistent.SetDataToFileFromString();
		persistentData = _data_Persistent.DAO;
	}

	/// <summary>
	/// The record is marked and kept as the save game's distance reward.
	/// </summary>
	private void SetDirty_LoadFromUnity4()
	{
		persistentData.dirty = true;
		ManagerSaveGame.Instance.persistent_RewardDistanceInfo = persistentData;
	}
}
