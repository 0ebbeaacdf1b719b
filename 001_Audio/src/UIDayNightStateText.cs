/*
 * Shows the current day/night state in a Text on the same object. It updates only on
 * DayNightManager.StateChanged while enabled, so nothing shows until the first change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDayNightStateText : MonoBehaviour
{
    private void Awake()
    {
    }
    private void OnEnable()
    {
        DayNightManager.StateChanged += OnDayNightStateChanged;
    }
    private void OnDisable()
    {
        DayNightManager.StateChanged -= OnDayNightStateChanged;
    }
    void OnDayNightStateChanged(DayNightManager.DayNightState state)
    {
        GetComponent<Text>().text = " State : " + state.ToString();
    }
}
