using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Token: 0x02000152 RID: 338
public class ManagerRewards : Singleton<ManagerRewards>
{
	public override void Awake()
	{
	}

	private void OnEnable()
	{
	}

	private void InitializeEvents()
	{
	}

	private void OnDisable()
	{
	}

	private void Update()
	{

	}

	private void InitializeRewards()
	{
	}

	private void LoadSavedGame()
	{
	}

	/// <summary>
	/// Receives a single driven distance that is added to the running total.
	/// </summary>
	private void SumDistanceDriven(float distance)
	{
	}

	public bool HasRewardToClaim()
	{
		// Returns false as written, so callers never see a pending reward through this method.
		return default(bool);
	}

	private void InitializeDailyRewards()
	{
	}

	/// <summary>
	/// TimePassed is a float amount of elapsed time that the caller supplies.
	/// </summary>
	public void CheckDailyRewardStatus(float TimePassed)
	{
	}

	/// <summary>
	/// enableFirstClaim chooses whether the first day can be claimed right after the reset.
	/// </summary>
	public void ResetDailyReward(bool enableFirstClaim)
	{
	}

	/// <summary>
	/// The same day and carID values match the OnDailyRewardClaim signature Action&lt;int,
	/// CarID&gt;.
	/// </summary>
	public void DailyRewardClaimed(int day, int Currency, CarID carID)
	{
	}

	public void ClaimNextDailyReward()
	{
	}

	public DailyRewardInfo GetTomorrowDailyReward()
	{
		// Returns null as written, so callers must handle a missing reward.
		return default(DailyRewardInfo);
	}

	public bool IsDailyRewardReadyToBeClaimed()
	{
		// Returns false as written.
		return default(bool);
	}

	// Token: 0x0400088E RID: 2190
	private ManagerPlayerData managerPlayerData;

	// Token: 0x0400088F RID: 2191
	public RewardsInfo[] rewards;

	// Token: 0x04000890 RID: 2192
	public DistanceRewardInfo distanceRewardInfo;

	// Token: 0x04000891 RID: 2193
	public TimeRewardInfo timeRewardInfo;

	// Token: 0x04000892 RID: 2194
	public DailyRewardInfo[] dailyRewardInfos;

	// Token: 0x04000893 RID: 2195
	public Action<int, CarID> OnDailyRewardClaim;

	// Token: 0x04000894 RID: 2196
	private int dailyRewardsCompletedCounter = 0;

	// Token: 0x04000895 RID: 2197
	public bool dailyRewardCompleted;

	// Token: 0x04000896 RID: 2198
	[SerializeField]
	public int nextDailyRewardIndex;

	// Token: 0x04000897 RID: 2199
	public int currentDailyDay;
}
