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

	public RewardsInfo GetRewardInfoByStoreItem(StoreItems item)
	{
		RewardsInfo rewardsInfo = null;
		if (item.name == "Dollars")
		{
			int sum = item.dollarsReward;
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.reward.type == RewardType.Dollars && x.quant == sum);
		}
		else if (item.name == "Magnet Power")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "Magnet");
		}
		else if (item.name == "Fly Power")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "Fly");
		}
		else if (item.name == "MysteryBox")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.reward.type == RewardType.Mysterybox);
		}
		else if (item.name == "VaultPower")
		{
			int quantity = item.vaultReward;
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "TriggerFlyVault" && x.quant == quantity);
		}
		else if (item.name == "NitroPower")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.name == "NitroTimeActivation");
		}
		else if (item.name == "HackPower")
		{
			rewardsInfo = this.rewardsInfo.First((RewardsInfo x) => x.reward.type == RewardType.HackPower);
		}
		return rewardsInfo;
	}

	public int[] GetIDs_Int()
	{
		return rewardsInfo.Select((RewardsInfo item) => (int)item.reward.type).ToArray();
	}
}
