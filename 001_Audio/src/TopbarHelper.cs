using UnityEngine;

/// <summary>
/// Champion information for the action-phase top bars.
/// </summary>
public static class TopbarHelper
{
	/// <summary>
	/// With the information at hand, every action-phase top bar shows its challenge panel.
	/// </summary>
	public static void GetChampionInfo(bool available)
	{
		if (!available)
		{
			return;
		}
		foreach (UITopbarAP topbar in Object.FindObjectsOfType<UITopbarAP>())
		{
			topbar.ShowPanelChallenge();
		}
	}
}
