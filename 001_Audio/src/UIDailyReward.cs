/*
 * Shows the daily reward panel. Each Show fills the day elements from the rewards manager and sets
 * the body text by network reachability. While the panel is enabled, it listens to
 * InternetTimeUtility's availability event, and a lost connection opens the no-internet popup at
 * the end of that frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ManagerAudio = Audio.ManagerAudio;
using TMPro;

public class UIDailyReward : Panel
{
    private ManagerRewards managerRewards;
    public UIDailyRewardElement[] dailyRewardItems;
    public UIDailyRewardComplete_PopUp dailyRewardSuccess;
    public Text lbBody;
    private CarID rewardCarID;
    private int rewardCurrency;
    private bool hasToShowInmediate;
    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);
        CheckDailyRewards();
    }

    IEnumerator ShowNoConectionPopup()
    {
        // The popup opens at the end of the frame rather than inside the event handler that
        // started the coroutine.
        yield return new WaitForEndOfFrame();
        ScreenHandler.Instance.noInternetPopup.Show();
    }
    private void OnEnable()
    {
        managerRewards = ManagerRewards.instance;

        // Reachability only tells whether a network is up, not whether the rewards loaded, so the
        // message asks the player to check if it persists.
        bool available = Application.internetReachability != NetworkReachability.NotReachable;

        if (available)
        {
            lbBody.text = "Loading your rewards..\n If this message persists, please check your internet connection";
        }
        Debug.Log("Start Load");
        // Removed again in OnDisable, so a disabled panel gets no connection events.
        InternetTimeUtility.InternetAvailable += OnInternetAvailable;
    }
    private void OnDisable()
    {
        InternetTimeUtility.InternetAvailable -= OnInternetAvailable;
    }
    /// <summary>
    /// A lost connection brings up the no-internet popup.
    /// </summary>
    void OnInternetAvailable(bool available)
    {
        if (!available)
        {
            StartCoroutine(ShowNoConectionPopup());
        }
    }
    public override void Hide()
    {
        base.Hide();
    }

    void CheckDailyRewards()
    {
        Debug.Log("CheckDailyRewards");
        this.managerRewards = ManagerRewards.instance;
        // Each day's element shows the manager's day at its place.
        for (int i = 0; i < dailyRewardItems.Length && i < managerRewards.dailyRewardInfos.Length; i++)
        {
            // If the manager has fewer days than there are elements, the extra elements stay
            // uninitialized, and their UpdateRewardItem returns early.
            dailyRewardItems[i].InitializeDailyRewardItem(managerRewards.dailyRewardInfos[i]);
        }

        bool available = Application.internetReachability != NetworkReachability.NotReachable;

        if (!available)
        {
            lbBody.text = "This content requires an internet connection";
        }
        else
        {
            lbBody.text = "Loading your rewards..\n If this message persists, please check your internet connection";
        }
        Debug.Log("Start Load 1");
    }

    void ShowDailyRewardSuccessPopUP(int currency, CarID carID)
    {
        // Only stores the reward and clears the flag; the success popup is not shown here.
        hasToShowInmediate = false;
        rewardCarID = carID;
        rewardCurrency = currency;
    }
    void HideDailyRewardSuccessPopUP()
    {
        dailyRewardSuccess.HidePopUP();
    }
}
