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
	/// The setter discards its value; only _readyToClaim changes the state.
	/// </summary>
	public bool readyToClaim
	{
		get
		{
			return _readyToClaim;
		}
		set
		{
		}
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
