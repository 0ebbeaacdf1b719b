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
    }

    public override void Claim()
    {
    }

    private void LoadUnity4SavedData(ref TimeRewardsInfo_Persistent _data_Persistent)
    {
    }

    private void SetDirty_LoadFromUnity4()
    {
    }
}
