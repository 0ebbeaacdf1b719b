using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Token: 0x0200014E RID: 334
public class DailyRewards_Debug : MonoBehaviour
{
	/// <summary>
	/// Shows the running version and the one that ran last on this device.
	/// </summary>
	private void Start()
	{
		version_running = new Version(Application.version);
		version_saved = new Version(PlayerPrefs.GetString("version_saved", Application.version));
		PlayerPrefs.SetString("version_saved", Application.version);
		version_run_text.text = version_running.ToString();
		version_saved_text.text = version_saved.ToString();
	}

	public void ShowHideDebugPanel()
	{
		Panel.enabled = !Panel.enabled;
		ShowText = Panel.enabled;
	}

	/// <summary>
	/// While the panel is shown its rows follow the daily reward data.
	/// </summary>
	private void Update()
	{
		if (ShowText)
		{
			for (int i = 0; i < dailyRewardList.Length; i++)
			{
				UpdateDailyRewardData(i);
			}
		}
	}

	/// <summary>
	/// index selects an entry in dailyRewardList and must be within that array's bounds.
	/// </summary>
	public void UpdateDailyRewardData(int index)
	{
		DailyRewardInfo_DAO data = (DailyRewardInfo_DAO)ManagerRewards.instance.dailyRewardInfos[index].persistentData;
		DailyRewardInfo_Debug row = dailyRewardList[index];
		row.Day.text = data.day.ToString();
		row.FirsTime.text = data.startDaily.ToString();
		row.CurrentDaily.text = data.currentDailyReward.ToString();
		row.Status.text = data.dailyRewardStatus.ToString();
		row.LastClaim.text = data.lastClaimed.ToString();
		row.ClaimedDate.text = data.claimedDate.ToString();
		row.SkipTime.text = data.skipTimeCondition.ToString();
	}

	/// <summary>
	/// A day passes for the daily reward; the Add_ methods pass their time the same way, in seconds.
	/// </summary>
	public void SkipDay()
	{
		ManagerRewards.instance.CheckDailyRewardStatus(24f * 3600f);
	}

	/// <summary>
	/// The Add_ methods are public and parameterless so UI buttons can call them directly.
	/// </summary>
	public void Add_6_Hours()
	{
		ManagerRewards.instance.CheckDailyRewardStatus(6f * 3600f);
	}

	public void Add_1_Hours()
	{
		ManagerRewards.instance.CheckDailyRewardStatus(3600f);
	}

	public void Add_15_minute()
	{
		ManagerRewards.instance.CheckDailyRewardStatus(15f * 60f);
	}

	public void Add_1_minute()
	{
		ManagerRewards.instance.CheckDailyRewardStatus(60f);
	}

	/// <summary>
	/// Debug counterpart of ManagerRewards.ClaimNextDailyReward.
	/// </summary>
	public void ClaimNext()
	{
		ManagerRewards.instance.ClaimNextDailyReward();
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
