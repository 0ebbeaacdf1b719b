using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Token: 0x02000152 RID: 338
public class ManagerRewards : Singleton<ManagerRewards>
{
	public override void Awake()
	{
		base.Awake();
		managerPlayerData = ManagerPlayerData.Instance;
		InitializeRewards();
		LoadSavedGame();
		InitializeDailyRewards();
	}

	private void OnEnable()
	{
		InitializeEvents();
	}

	/// <summary>
	/// Distance driven counts for the distance reward; the time manager's elapsed time re-checks the
	/// daily reward; a game loaded later (the cloud game taken) brings its own records.
	/// </summary>
	private void InitializeEvents()
	{
		managerPlayerData.GetDefaultPlayerInfo().playerPersistentData.DistanceChanged += SumDistanceDriven;
		TimeManager.OnElapsedTime += OnElapsedTime;
		ManagerSaveGame.GameLoaded += OnGameLoaded;
	}

	private void OnDisable()
	{
		managerPlayerData.GetDefaultPlayerInfo().playerPersistentData.DistanceChanged -= SumDistanceDriven;
		TimeManager.OnElapsedTime -= OnElapsedTime;
		ManagerSaveGame.GameLoaded -= OnGameLoaded;
	}

	private void OnGameLoaded()
	{
		LoadSavedGame();
		InitializeDailyRewards();
	}

	/// <summary>
	/// The clock has moved on by itself, so the re-check passes no extra time.
	/// </summary>
	private void OnElapsedTime(float elapsedTime)
	{
		CheckDailyRewardStatus(0f);
	}

	/// <summary>
	/// The time reward counts down in real time while the game runs and turns ready at zero.
	/// </summary>
	private void Update()
	{
		TimeReward_DAO timeData = timeRewardInfo.persistentData as TimeReward_DAO;
		if (timeData == null || timeData.readyToClaim)
		{
			return;
		}
		timeData.timeLeft -= Time.unscaledDeltaTime;
		if (timeData.timeLeft <= 0f)
		{
			timeData.timeLeft = 0f;
			timeData.readyToClaim = true;
			OnRewardChangedState?.Invoke(RewardType.time);
		}
	}

	/// <summary>
	/// Every reward of the manager: distance, time and each day.
	/// </summary>
	private void InitializeRewards()
	{
		rewards = new RewardsInfo[] { distanceRewardInfo, timeRewardInfo }.Concat(dailyRewardInfos).ToArray();
	}

	private void LoadSavedGame()
	{
		for (int i = 0; i < rewards.Length; i++)
		{
			rewards[i].GetSavedGame();
		}
	}

	/// <summary>
	/// Receives a single driven distance that is added to the running total.
	/// </summary>
	private void SumDistanceDriven(float distance)
	{
		DistanceRewardInfo_DAO distanceData = (DistanceRewardInfo_DAO)distanceRewardInfo.persistentData;
		if (distanceData.readyToClaim)
		{
			return;
		}
		distanceData.distanceLeft -= distance;
		if (distanceData.distanceLeft <= 0f)
		{
			distanceData.distanceLeft = 0f;
			distanceData.readyToClaim = true;
			OnRewardChangedState?.Invoke(RewardType.distance);
		}
	}

	public bool HasRewardToClaim()
	{
		return rewards.Any((RewardsInfo reward) => reward.persistentData.readyToClaim);
	}

	/// <summary>
	/// The current day is the one whose record says so; with none, a first start begins at day 1
	/// and a finished set stays finished.
	/// </summary>
	private void InitializeDailyRewards()
	{
		nextDailyRewardIndex = Array.FindIndex(dailyRewardInfos, (DailyRewardInfo x) => ((DailyRewardInfo_DAO)x.persistentData).currentDailyReward);
		if (nextDailyRewardIndex >= 0)
		{
			currentDailyDay = dailyRewardInfos[nextDailyRewardIndex].day;
			CheckDailyRewardStatus(0f);
		}
		else if (dailyRewardInfos.Length > 0 && dailyRewardInfos.All((DailyRewardInfo x) => ((DailyRewardInfo_DAO)x.persistentData).dailyRewardStatus == DailyRewardStatus.AlreadyClaimed))
		{
			nextDailyRewardIndex = dailyRewardInfos.Length;
			dailyRewardCompleted = true;
		}
		else if (dailyRewardInfos.Length > 0)
		{
			ResetDailyReward(true);
		}
	}

	/// <summary>
	/// TimePassed is extra time, in seconds, taken as passed since the current day began (the debug
	/// panel's skips); the day's start moves back by as much.
	/// </summary>
	public void CheckDailyRewardStatus(float TimePassed)
	{
		if (dailyRewardCompleted || nextDailyRewardIndex < 0)
		{
			return;
		}
		DailyRewardInfo current = dailyRewardInfos[nextDailyRewardIndex];
		DailyRewardInfo_DAO data = (DailyRewardInfo_DAO)current.persistentData;
		data.lastClaimed = data.lastClaimed.AddSeconds(-TimePassed);
		DailyRewardStatus status = current.CheckDailyReward();
		if (status == DailyRewardStatus.MustReset)
		{
			ResetDailyReward(true);
		}
		else if (status != data.dailyRewardStatus)
		{
			data.dailyRewardStatus = status;
			data.readyToClaim = status == DailyRewardStatus.ReadyToClaim;
			DailyRewardStatusChanged();
		}
	}

	private void DailyRewardStatusChanged()
	{
		DailyRewardInfo_DAO.OnDailyRewardStatusChange?.Invoke();
		OnRewardChangedState?.Invoke(RewardType.daily);
	}

	/// <summary>
	/// enableFirstClaim chooses whether the first day can be claimed right after the reset.
	/// </summary>
	public void ResetDailyReward(bool enableFirstClaim)
	{
		for (int i = 0; i < dailyRewardInfos.Length; i++)
		{
			dailyRewardInfos[i].ResetDailyReward();
		}
		nextDailyRewardIndex = 0;
		currentDailyDay = dailyRewardInfos[0].day;
		dailyRewardCompleted = false;
		dailyRewardInfos[0].SetAsUnlockable(enableFirstClaim);
		DailyRewardStatusChanged();
	}

	/// <summary>
	/// The same day and carID values match the OnDailyRewardClaim signature Action&lt;int,
	/// CarID&gt;.
	/// </summary>
	public void DailyRewardClaimed(int day, int Currency, CarID carID)
	{
		nextDailyRewardIndex++;
		if (nextDailyRewardIndex < dailyRewardInfos.Length)
		{
			currentDailyDay = dailyRewardInfos[nextDailyRewardIndex].day;
			dailyRewardInfos[nextDailyRewardIndex].SetAsUnlockable();
		}
		else
		{
			dailyRewardCompleted = true;
			dailyRewardsCompletedCounter++;
		}
		OnDailyRewardClaim?.Invoke(day, carID);
		DailyRewardStatusChanged();
	}

	/// <summary>
	/// Claims the current day if it is ready; otherwise nothing happens.
	/// </summary>
	public void ClaimNextDailyReward()
	{
		if (!IsDailyRewardReadyToBeClaimed())
		{
			return;
		}
		DailyRewardInfo reward = dailyRewardInfos[nextDailyRewardIndex];
		reward.Claim();
		DaylyReward_Option price = reward.currentRewardPrice;
		DailyRewardClaimed(reward.day, price.currency, price.type == DailyReward_OptionType.Car ? price.carID : CarID.none);
	}

	/// <summary>
	/// The day claimable next: the current one while it waits, else the one after it (null past the
	/// last).
	/// </summary>
	public DailyRewardInfo GetTomorrowDailyReward()
	{
		int index = IsDailyRewardReadyToBeClaimed() ? nextDailyRewardIndex + 1 : nextDailyRewardIndex;
		return index >= 0 && index < dailyRewardInfos.Length ? dailyRewardInfos[index] : null;
	}

	public bool IsDailyRewardReadyToBeClaimed()
	{
		return !dailyRewardCompleted && nextDailyRewardIndex >= 0 && nextDailyRewardIndex < dailyRewardInfos.Length && dailyRewardInfos[nextDailyRewardIndex].CanBeClaimed();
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

	/// <summary>
	/// Raised with the reward whose state changed (turned ready, or a day's status moved).
	/// </summary>
	public Action<RewardType> OnRewardChangedState;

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
