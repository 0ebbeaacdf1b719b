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

	public override void GetSavedGame()
	{
	}

	public override void Claim()
	{
	}

	private void LoadUnity4SavedData(ref DistanceRewardsInfo_Persistent _data_Persistent)
	{
	}

	private void SetDirty_LoadFromUnity4()
	{
	}
}
