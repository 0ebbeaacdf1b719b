using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base for a claimable reward entry; subclasses supply the claim behaviour and how saved state is
/// read back.
/// </summary>
[System.Serializable]
public class RewardsInfo
{
    /// <summary>
    /// Raised with the claimed reward's type so listeners can react to a claim.
    /// </summary>
    public static Action<RewardType> OnRewardClaimed;
    public int rewardID;
    public RewardType rewardType;
    public RewardsInfo_DAO persistentData;

    public virtual void Claim()
    {
    }
    public virtual void GetSavedGame()
    {
    }
}
