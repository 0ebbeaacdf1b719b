using System;

// Token: 0x02000126 RID: 294
[Serializable]
public class AdsData
{
	public AdsData()
	{
	}

	/// <summary>
	/// A copy of this platform's entry in the initializer's remote config data (the first one);
	/// with no entry the values stay at zero.
	/// </summary>
	public AdsData(RemoteConfigInstanceInitializer initializer)
	{
#if UNITY_IOS
		AdsData[] entries = initializer.remoteConfigData.remote_ads_ios;
#else
		AdsData[] entries = initializer.remoteConfigData.remote_ads_android;
#endif
		if (entries != null && entries.Length > 0)
		{
			UnityEngine.JsonUtility.FromJsonOverwrite(UnityEngine.JsonUtility.ToJson(entries[0]), this);
		}
	}

	// Token: 0x040007AA RID: 1962
	public float time_for_event;

	// Token: 0x040007AB RID: 1963
	public float interstitial_first_time;

	// Token: 0x040007AC RID: 1964
	public float interstitial_generic_timer;

	// Token: 0x040007AD RID: 1965
	public float interstitial_pause_times;

	// Token: 0x040007AE RID: 1966
	public float interstitial_in_game_start_timer;

	// Token: 0x040007AF RID: 1967
	public float interstitial_in_game_countdown_timer;

	// Token: 0x040007B0 RID: 1968
	public float interstitial_fail_number;

	// Token: 0x040007B1 RID: 1969
	public bool interstitial_amplitude;

	// Token: 0x040007B2 RID: 1970
	public bool ecds_i_in_game_start;

	// Token: 0x040007B3 RID: 1971
	public bool ecds_i_garage;

	// Token: 0x040007B4 RID: 1972
	public bool ecds_i_challenge_fail_retry;

	// Token: 0x040007B5 RID: 1973
	public bool ecds_i_challenge_start;

	// Token: 0x040007B6 RID: 1974
	public bool ecds_i_challenge_end;

	// Token: 0x040007B7 RID: 1975
	public bool ecds_i_pause;

	// Token: 0x040007B8 RID: 1976
	public bool ecds_i_in_game_countdown;

	// Token: 0x040007B9 RID: 1977
	public float max_videos_per_hour;

	// Token: 0x040007BA RID: 1978
	public float video_reward_cooldown;

	// Token: 0x040007BB RID: 1979
	public float currency_reward;

	// Token: 0x040007BC RID: 1980
	public string[] time_servers;

	// Token: 0x040007BD RID: 1981
	public bool rewarded_home_activation;

	// Token: 0x040007BE RID: 1982
	public int version;

	// Token: 0x040007BF RID: 1983
	public string[] amplitude_countries;

	// Token: 0x040007C0 RID: 1984
	public Android8_1_Filters android8_1_filters;

	// Token: 0x040007C1 RID: 1985
	public Android8_1_AdsPlacements android8_1_placements;
}
