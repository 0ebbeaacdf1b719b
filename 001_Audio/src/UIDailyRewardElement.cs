using UnityEngine;
using System;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One day slot in the daily reward list, switching between today, tomorrow and claimed views.
/// </summary>
public class UIDailyRewardElement : MonoBehaviour
{
    [Header("Item View Object")]
    public RectTransform Today_View;
    [Header("Tomorrow View")]
    public RectTransform Tomorrow_View;
    [Header("Claimed View")]
    public RectTransform Claimed_View;
    [Header("Reward Item Required Data")]
    public Text lbReward;
    public Image rewardImage_money;
    public Image rewardImage_car;

    /// <summary>
    /// Assigned through InitializeDailyRewardItem; isInited tracks whether that has happened yet.
    /// </summary>
    public DailyRewardInfo _dailyRewardInfo;     //this item's claiming data set on the manager

    private bool isInited = false;
    public void InitializeDailyRewardItem(DailyRewardInfo dailyInfo)
    {
    }

    public void UpdateRewardItem()
    {
    }

    //Custom Button Code to claim this reward
    public void ClaimThisReward()
    {
    }
}
