using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Token: 0x0200014E RID: 334
public class DailyRewards_Debug : MonoBehaviour
{
	private void Start()
	{

	}

	public void ShowHideDebugPanel()
	{
	}

	private void Update()
	{

	}

	/// <summary>
	/// index selects an entry in dailyRewardList and must be within that array's bounds.
	/// </summary>
	public void UpdateDailyRewardData(int index)
	{
	}

	public void SkipDay()
	{
	}

	/// <summary>
	/// The Add_ methods are public and parameterless so UI buttons can call them directly.
	/// </summary>
	public void Add_6_Hours()
	{
	}

	public void Add_1_Hours()
	{
	}

	public void Add_15_minute()
	{
	}

	public void Add_1_minute()
	{
	}

	/// <summary>
	/// Debug counterpart of ManagerRewards.ClaimNextDailyReward.
	/// </summary>
	public void ClaimNext()
	{
	}

	// Token: 0x0400087D RID: 2173
	public DailyRewardInfo_Debug[] dailyRewardList;

	// Token: 0x0400087F RID: 2175
	public bool ShowText;

	// Token: 0x0400087E RID: 2174
	public Canvas Panel;

	// Token: 0x04000880 RID: 2176
	public int CurrentDailyReward = 0;

	// Token: 0x04000881 RID: 2177
	public Text version_run_text;

	// Token: 0x04000882 RID: 2178
	public Text version_saved_text;

	// Token: 0x04000883 RID: 2179
	private Version version_saved;

	// Token: 0x04000884 RID: 2180
	private Version version_running;
}
