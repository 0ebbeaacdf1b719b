using UnityEngine;

/// <summary>
/// Shows the description panel meant for the first launch.
/// </summary>
public class ExecuteShowFirstTime : Singleton<ExecuteShowFirstTime>
{
	public GameObject firstTimeDesc;

	public void ShowFirstTimeDesc()
	{
		if (firstTimeDesc != null)
		{
			firstTimeDesc.SetActive(true);
		}
	}
}
