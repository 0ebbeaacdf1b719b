/*
 * Raises the daily reward day to at least 7, so 3 becomes 7 and 9 stays 9, then refreshes the
 * daily button and moves it under parentInstantitate, clickable.
 */
using UnityEngine;

public class DebugDailyChecker : MonoBehaviour
{
    public Transform parentInstantitate;
    void Start()
    {
        if (ManagerRewards.instance.currentDailyDay <= 6)
            ManagerRewards.instance.currentDailyDay = 7;

        UIDailyButton.Refresh();
        if (UIDailyButton.Instance)
        {
            // false keeps the button's local position, rotation and scale rather than its world
            // placement.
            UIDailyButton.Instance.transform.SetParent(parentInstantitate, false);
            UIDailyButton.Instance.button.interactable = true;
        }
    }
}
