using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

// Token: 0x0200014A RID: 330
public class FirebaseRemoteConfig : MonoBehaviour
{
	// Token: 0x04000854 RID: 2132
	private string defaultJSON_A;

	// Token: 0x04000855 RID: 2133
	private string defaultJSON_B;

	// Token: 0x04000856 RID: 2134
	private AdsData _adsRemoteConfigurationData;

	// Token: 0x04000857 RID: 2135
	[SerializeField]
	private string time_for_event;

	// Token: 0x04000858 RID: 2136
	[SerializeField]
	private string version_key;

	// Token: 0x04000859 RID: 2137
	[SerializeField]
	private string interstitial_first_time_key;

	// Token: 0x0400085A RID: 2138
	[SerializeField]
	private string interstitial_generic_timer_key;

	// Token: 0x0400085B RID: 2139
	[SerializeField]
	private string interstitial_pause_times_key;

	// Token: 0x0400085C RID: 2140
	[SerializeField]
	private string interstitial_in_game_start_timer_key;

	// Token: 0x0400085D RID: 2141
	[SerializeField]
	private string interstitial_in_game_countdown_timer_key;

	// Token: 0x0400085E RID: 2142
	[SerializeField]
	private string interstitial_fail_number_key;

	// Token: 0x0400085F RID: 2143
	[SerializeField]
	private string interstitial_amplitude_key;

	// Token: 0x04000860 RID: 2144
	[SerializeField]
	private string weldalor_i_in_game_start_key;

	// Token: 0x04000861 RID: 2145
	[SerializeField]
	private string weldalor_i_garage_key;

	// Token: 0x04000862 RID: 2146
	[SerializeField]
	private string weldalor_i_challenge_fail_retry_key;

	// Token: 0x04000863 RID: 2147
	[SerializeField]
	private string weldalor_i_challenge_start_key;

	// Token: 0x04000864 RID: 2148
	[SerializeField]
	private string weldalor_i_challenge_end_key;

	// Token: 0x04000865 RID: 2149
	[SerializeField]
	private string weldalor_i_pause_key;

	// Token: 0x04000866 RID: 2150
	[SerializeField]
	private string weldalor_i_in_game_countdown_key;

	// Token: 0x04000867 RID: 2151
	[SerializeField]
	private string max_videos_per_hour_key;

	// Token: 0x04000868 RID: 2152
	[SerializeField]
	private string video_reward_cooldown_key;

	// Token: 0x04000869 RID: 2153
	[SerializeField]
	private string currency_reward_key;

	// Token: 0x0400086A RID: 2154
	[SerializeField]
	private string time_servers_key;

	// Token: 0x0400086B RID: 2155
	[SerializeField]
	private string rewarded_home_activation_key;

	// Token: 0x0400086C RID: 2156
	[SerializeField]
	private string amplitude_countries_key;

	// Token: 0x0400086D RID: 2157
	private Dictionary<string, object> defaults;

	// Token: 0x0400086E RID: 2158
	private static bool isFetching;

	// Token: 0x0400086F RID: 2159
	private bool firebaseInitFail;

	// Token: 0x04000870 RID: 2160
	private bool firebaseInitSuccess;

	/// <summary>
	/// Entry point for remote settings. It receives the ads configuration that the remote values
	/// are meant to fill.
	/// </summary>
	public void Init(AdsData adsConfigurationData)
	{
	}

	/// <summary>
	/// The defaults dictionary is passed by ref, so the caller sees any entries added or replaced
	/// here.
	/// </summary>
	private void InitializeRemoteParams(AdsData adsConfigurationData, ref Dictionary<string, object> somethingDefault)
	{
	}

	/// <summary>
	/// Variant of the defaults setup that also takes the AdsData by ref, so changes to the struct
	/// or reference reach the caller.
	/// </summary>
	private void DefaultsParams_Android8_1(ref AdsData adsConfigurationData, ref Dictionary<string, object> somethingDefault)
	{
	}

	private void OnDisable()
	{
	}

	private void GetFirebaseConfig()
	{
	}

	/// <summary>
	/// Takes the Task of a fetch step so it can run as that task's continuation.
	/// </summary>
	private void SetFireBaseValues(Task task)
	{
	}

	private void FinishedReading()
	{
	}

	private void CheckFirebaseStatus()
	{
	}

	/// <summary>
	/// Fills the passed AdsData in place through ref rather than returning a new one.
	/// </summary>
	private void GetRemoteParams(ref AdsData adsRemoteConfig)
	{
	}

	/// <summary>
	/// Counterpart of DefaultsParams_Android8_1 for reading values, also filling the AdsData
	/// through ref.
	/// </summary>
	private void GetRemoteParams_Android8_1(ref AdsData adsRemoteConfig)
	{
	}

	/// <summary>
	/// Public so other components can start a full read of the stored values.
	/// </summary>
	public void ReadAllData()
	{
	}
}
