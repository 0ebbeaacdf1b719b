using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another game's daily-reward button: it can be pressed while the daily reward waits to be
/// claimed.
/// </summary>
public class UIDailyButton : Singleton<UIDailyButton>
{
    public Button button;

    public static void Refresh()
    {
        if (Instance)
        {
            Instance.button.interactable = ManagerRewards.instance.IsDailyRewardReadyToBeClaimed();
        }
    }
}
