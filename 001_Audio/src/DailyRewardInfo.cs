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

	/// <summary>
	/// Takes this day's record from the save game by its id, or a new one (with the older-format
	/// record's values when there is one).
	/// </summary>
	public override void GetSavedGame()
	{
		persistentData = ManagerSaveGame.Instance.GetPersistentByID<DailyRewardInfo_DAO>(rewardID);
		if (persistentData == null)
		{
			persistentData = new DailyRewardInfo_DAO { rewardID = rewardID, rewardType = RewardType.daily, day = day };
			DailyRewardsInfo_Persistent legacy = new DailyRewardsInfo_Persistent(rewardID);
			if (PlayerPrefs.HasKey(legacy.id))
			{
				LoadUnity4SavedData(ref legacy);
			}
			SetDirty_LoadFromUnity4();
		}
		InitializeCurrentRewardPrice();
	}

	private DailyRewardInfo_DAO dailyData
	{
		get { return (DailyRewardInfo_DAO)persistentData; }
	}

	/// <summary>
	/// The first option, or the second one when the first is a car the player has already.
	/// </summary>
	public void InitializeCurrentRewardPrice()
	{
		currentRewardPrice = option1;
		if (option1.type == DailyReward_OptionType.Car && ManagerSaveGame.Instance.IsCarUnlocked(option1.carID) && option2 != null && option2.type != DailyReward_OptionType.None)
		{
			currentRewardPrice = option2;
		}
	}

	/// <summary>
	/// The day's status from its record and its last claim time.
	/// </summary>
	public DailyRewardStatus CheckDailyReward()
	{
		return CheckDailyReward_PlayerPref(dailyData.lastClaimed);
	}

	/// <summary>
	/// Same check, but it takes the last claim time from the caller instead of reading it itself.
	/// </summary>
	public DailyRewardStatus CheckDailyReward_PlayerPref(DateTime _lastClaim)
	{
		DailyRewardInfo_DAO data = dailyData;
		if (data.dailyRewardStatus == DailyRewardStatus.AlreadyClaimed)
		{
			return DailyRewardStatus.AlreadyClaimed;
		}
		if (!data.currentDailyReward)
		{
			return DailyRewardStatus.Blocked;
		}
		if (data.skipTimeCondition)
		{
			return DailyRewardStatus.ReadyToClaim;
		}
		// Ready on the day after the last claim; a day with no claim in between must start over.
		int days = (DateTime.Now.Date - _lastClaim.Date).Days;
		if (days <= 0)
		{
			return DailyRewardStatus.WaitingToClaim;
		}
		return days == 1 ? DailyRewardStatus.ReadyToClaim : DailyRewardStatus.MustReset;
	}

	/// <summary>
	/// A reward ready to claim grants its price (credits, or its car unlocked) and is claimed now;
	/// otherwise nothing happens.
	/// </summary>
	public override void Claim()
	{
		if (!CanBeClaimed())
		{
			return;
		}
		InitializeCurrentRewardPrice();
		if (currentRewardPrice.type == DailyReward_OptionType.Car)
		{
			ManagerSaveGame.Instance.UnlockCar(currentRewardPrice.carID);
		}
		else
		{
			ManagerPlayerData.Instance.GetDefaultPlayerInfo().AddCurrency(currentRewardPrice.currency);
		}
		DailyRewardInfo_DAO data = dailyData;
		data.dailyRewardStatus = DailyRewardStatus.AlreadyClaimed;
		data.claimedDate = DateTime.Now;
		data.currentDailyReward = false;
		data.skipTimeCondition = false;
		base.Claim();
	}

	/// <summary>
	/// True while the day is ready to claim.
	/// </summary>
	public bool CanBeClaimed()
	{
		return CheckDailyReward() == DailyRewardStatus.ReadyToClaim;
	}

	/// <summary>
	/// Back to a day not reached yet.
	/// </summary>
	public void ResetDailyReward()
	{
		DailyRewardInfo_DAO data = dailyData;
		data.currentDailyReward = false;
		data.skipTimeCondition = false;
		data.dailyRewardStatus = DailyRewardStatus.Blocked;
		data.readyToClaim = false;
	}

	/// <summary>
	/// skipTimeCondition defaults to false, so callers that omit it keep the time condition in
	/// force. Makes this the current day, counted from now (claimable at once with
	/// skipTimeCondition).
	/// </summary>
	public void SetAsUnlockable(bool skipTimeCondition = false)
	{
		DailyRewardInfo_DAO data = dailyData;
		data.currentDailyReward = true;
		data.skipTimeCondition = skipTimeCondition;
		data.lastClaimed = DateTime.Now;
		data.dailyRewardStatus = CheckDailyReward();
		data.readyToClaim = data.dailyRewardStatus == DailyRewardStatus.ReadyToClaim;
	}

	private void LoadUnity4SavedData(ref DailyRewardsInfo_Persistent _data_Persistent)
	{
		_data_Persistent.SetDataToFileFromString();
		persistentData = _data_Persistent.DAO;
	}

	/// <summary>
	/// The record is marked and added to the save game.
	/// </summary>
	private void SetDirty_LoadFromUnity4()
	{
		persistentData.dirty = true;
		ManagerSaveGame.Instance.Add_PersitentData(persistentData);
	}
}
