using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class TimeRewardInfo : RewardsInfo
{
    public int reward;
    public float time;
    public override int quant
    {
        get { return reward; }
    }

    public override void GetSavedGame()
    {
        // Keeps the base restore step in place before any subclass-specific restore.
        base.GetSavedGame();
        if (!(persistentData is TimeReward_DAO))
        {
            persistentData = new TimeReward_DAO();
            TimeRewardsInfo_Persistent legacy = new TimeRewardsInfo_Persistent();
            legacy.Init(rewardID);
            if (PlayerPrefs.HasKey(legacy.id))
            {
                LoadUnity4SavedData(ref legacy);
            }
            SetDirty_LoadFromUnity4();
        }
        persistentData.rewardID = rewardID;
        persistentData.rewardType = rewardType;
        TimeReward_DAO timeData = (TimeReward_DAO)persistentData;
        // A record that is neither counting nor waiting for its claim starts its countdown.
        if (timeData.timeLeft <= 0f && !timeData.readyToClaim)
        {
            timeData.timeLeft = time;
        }
    }

    /// <summary>
    /// A ready reward grants its credits and counts down again; otherwise nothing happens.
    /// </summary>
    public override void Claim()
    {
        if (!persistentData.readyToClaim)
        {
            return;
        }
        ManagerPlayerData.Instance.GetDefaultPlayerInfo().AddCurrency(reward);
        ((TimeReward_DAO)persistentData).timeLeft = time;
        base.Claim();
    }

    private void LoadUnity4SavedData(ref TimeRewardsInfo_Persistent _data_Persistent)
    {
        _data_Persistent.SetDataToFileFromString();
        persistentData = _data_Persistent.DAO;
    }

    /// <summary>
    /// The record is marked and kept as the save game's time reward.
    /// </summary>
    private void SetDirty_LoadFromUnity4()
    {
        persistentData.dirty = true;
        ManagerSaveGame.Instance.persistent_RewardTimeInfo = persistentData;
    }
}
