using System;

[Serializable]
public class RewardsInfo_DAO : DAO
{
	[NonSerialized]
	public static Action<RewardType> RewardReadyToClaim;

	public int rewardID;

	public RewardType rewardType;

	public bool _readyToClaim;

	/// <summary>
	/// Turning ready to claim announces the reward.
	/// </summary>
	public bool readyToClaim
	{
		get
		{
			return _readyToClaim;
		}
		set
		{
			bool turnsReady = value && !_readyToClaim;
			_readyToClaim = value;
			if (turnsReady)
			{
				RewardReadyToClaim?.Invoke(rewardType);
			}
		}
	}

	/// <summary>
	/// A reward record is found by its reward.
	/// </summary>
	public override int GetID()
	{
		return rewardID;
	}

	/// <summary>
	/// Closes a load: a record loaded ready to claim announces it.
	/// </summary>
	public void InitEndCheck()
	{
		if (_readyToClaim)
		{
			RewardReadyToClaim?.Invoke(rewardType);
		}
	}
}
