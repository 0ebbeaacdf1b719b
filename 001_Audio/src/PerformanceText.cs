using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the active performance profile's title in the Text on its object.
/// </summary>
public class PerformanceText : Singleton<PerformanceText>
{
    public void FinalLock(string title)
    {
        GetComponent<Text>().text = title;
    }
}
