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
    /// <summary>
    /// Name the store gives the reward; economy rows carry none.
    /// </summary>
    public string name;
    public RewardsInfo()
    {
    }
    public RewardsInfo(RewardType rewardType, MissionsIF missionIF)
    {
        this.rewardType = rewardType;
        rewardID = missionIF.save_reward_id;
    }
    public RewardsInfo(Daily_RewardIF daily_rewardIF)
    {
        rewardType = RewardType.daily;
        rewardID = daily_rewardIF.save_reward_id;
    }
    /// <summary>
    /// Amount a distance or time reward grants; other rewards carry none.
    /// </summary>
    public virtual int quant
    {
        get { return 0; }
    }

    /// <summary>
    /// Closes a claim: the reward is no longer ready and the claim is announced.
    /// </summary>
    public virtual void Claim()
    {
        persistentData.readyToClaim = false;
        OnRewardClaimed?.Invoke(rewardType);
    }
    /// <summary>
    /// Takes the reward's record from the save game.
    /// </summary>
    public virtual void GetSavedGame()
    {
        persistentData = ManagerSaveGame.Instance.GetPersistent<RewardsInfo_DAO>();
    }
}
