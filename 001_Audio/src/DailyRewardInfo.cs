using System;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200014B RID: 331
[Serializable]
public class DailyRewardInfo : RewardsInfo
{
	// Token: 0x04000871 RID: 2161
	public int day;

	// Token: 0x04000872 RID: 2162
	public DaylyReward_Option currentRewardPrice;

	// Token: 0x04000873 RID: 2163
	public DaylyReward_Option option1;

	// Token: 0x04000874 RID: 2164
	public DaylyReward_Option option2;

	// Token: 0x04000875 RID: 2165
	private bool checkCondition;

	public override void GetSavedGame()
	{
	}

	public void InitializeCurrentRewardPrice()
	{
	}

	/// <summary>
	/// Returns default(DailyRewardStatus), the enum's zero value, whatever the saved state is.
	/// </summary>
	public DailyRewardStatus CheckDailyReward()
	{
		return default(DailyRewardStatus);
	}

	/// <summary>
	/// Same check, but it takes the last claim time from the caller instead of reading it itself.
	/// </summary>
	public DailyRewardStatus CheckDailyReward_PlayerPref(DateTime _lastClaim)
	{
		return default(DailyRewardStatus);
	}

	public override void Claim()
	{
	}

	/// <summary>
	/// Always returns false as written, so callers never see this reward as claimable through it.
	/// </summary>
	public bool CanBeClaimed()
	{
		return default(bool);
	}

	public void ResetDailyReward()
	{
	}

	/// <summary>
	/// skipTimeCondition defaults to false, so callers that omit it keep the time condition in
	/// force.
	/// </summary>
	public void SetAsUnlockable(bool skipTimeCondition = false)
	{
	}

	private void LoadUnity4SavedData(ref DailyRewardsInfo_Persistent _data_Persistent)
	{
	}

	private void SetDirty_LoadFromUnity4()
	{
	}
}
