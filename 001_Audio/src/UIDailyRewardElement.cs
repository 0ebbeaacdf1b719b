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
        _dailyRewardInfo = dailyInfo;
        isInited = true;
        UpdateRewardItem();
    }

    /// <summary>
    /// Today's view while the day is ready, the claimed view once claimed, else tomorrow's; the
    /// reward's amount with the money image, or the car image.
    /// </summary>
    public void UpdateRewardItem()
    {
        if (!isInited)
        {
            return;
        }
        DailyRewardStatus status = _dailyRewardInfo.CheckDailyReward();
        Today_View.gameObject.SetActive(status == DailyRewardStatus.ReadyToClaim);
        Claimed_View.gameObject.SetActive(status == DailyRewardStatus.AlreadyClaimed);
        Tomorrow_View.gameObject.SetActive(status != DailyRewardStatus.ReadyToClaim && status != DailyRewardStatus.AlreadyClaimed);
        _dailyRewardInfo.InitializeCurrentRewardPrice();
        bool isCar = _dailyRewardInfo.currentRewardPrice.type == DailyReward_OptionType.Car;
        lbReward.text = isCar ? string.Empty : _dailyRewardInfo.currentRewardPrice.currency.ToString();
        rewardImage_money.gameObject.SetActive(!isCar);
        rewardImage_car.gameObject.SetActive(isCar);
    }

    //Custom Button Code to claim this reward
    public void ClaimThisReward()
    {
        if (isInited && _dailyRewardInfo.CanBeClaimed())
        {
            ManagerRewards.instance.ClaimNextDailyReward();
        }
        UpdateRewardItem();
    }
}
