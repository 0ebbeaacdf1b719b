/*
 * Builds one RewardsInfo list from the economy's retention and daily reward rows, and maps store
 * items to matching rewards by store name and amount. The list keeps retention rows first and
 * daily rows after them, and GetIDs_Int follows that order.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class RewardsQuery
{
	private MissionsIF[] retention_reward;

	private Daily_RewardIF[] daily_rewards;

	[SerializeField]
	public RewardsInfo[] rewardsInfo;

	/// <summary>
	/// One reward per economy row: the retention rows ("km_reward" by distance, else by time), then
	/// the days.
	/// </summary>
	public RewardsQuery(MissionsIF[] retention_reward, Daily_RewardIF[] daily_rewards)
	{
		this.retention_reward = retention_reward;
		this.daily_rewards = daily_rewards;
		// Any reward_type other than exactly "km_reward", including null, is treated as a time
		// reward.
		rewardsInfo = retention_reward.Select((MissionsIF x) => CreateRewardInfo((x.reward_type == "km_reward") ? RewardType.distance : RewardType.time, x))
			.Concat(daily_rewards.Select((Daily_RewardIF x) => CreateRewardInfo(x))).ToArray();
	}

	private RewardsInfo CreateRewardInfo(RewardType rewardType, MissionsIF missionIF)
	{
		return new RewardsInfo(rewardType, missionIF);
	}

	private RewardsInfo CreateRewardInfo(Daily_RewardIF daily_rewardIF)
	{
		return new RewardsInfo(daily_rewardIF);
	}

	public RewardsInfo[] GetRewardInfo()
	{
		return rewardsInfo;
	}

	/// <summary>
	/// Each known store name picks a reward by type, name or amount. An unknown name returns null,
	/// while a known name with no matching reward makes First throw InvalidOperationException.
	/// </summary>
	public RewardsInfo GetRewardInfoByStoreItem(StoreItem item)
	{
		RewardsInfo rewardsInfo = null;
		if (item.GetStoreName() == "Dollars")
		{
			// Dollars rewards must match both type and amount: an item granting 500 needs a
			// Dollars reward with quant 500.
			int sum = item.GetRewardAmount();
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.rewardType == RewardType.Dollars && x.quant == sum);
		}
		else if (item.GetStoreName() == "Magnet Power")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "Magnet");
		}
		else if (item.GetStoreName() == "Fly Power")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "Fly");
		}
		else if (item.GetStoreName() == "MysteryBox")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.rewardType == RewardType.Mysterybox);
		}
		else if (item.GetStoreName() == "VaultPower")
		{
			// Vault rewards likewise need the item's amount to equal quant.
			int quantity = item.GetRewardAmount();
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "TriggerFlyVault" && x.quant == quantity);
		}
		else if (item.GetStoreName() == "NitroPower")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "NitroTimeActivation");
		}
		else if (item.GetStoreName() == "HackPower")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.rewardType == RewardType.HackPower);
		}
		return rewardsInfo;
	}

	public int[] GetIDs_Int()
	{
		return rewardsInfo.Select((RewardsInfo item) => (int)item.rewardType).ToArray();
	}
}
