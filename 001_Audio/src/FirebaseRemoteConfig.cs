/*
 * Loads ad settings from Firebase Remote Config into an AdsData object, and keeps that object's
 * own values wherever no remote value arrives. Init must run first. It turns the current AdsData
 * values into a defaults dictionary keyed by the inspector-set key strings, then checks Firebase's
 * dependencies. When Firebase is available, the defaults are registered and a fetch runs. After
 * activation, or after a failed fetch, every key is read back into the same AdsData. Each path
 * ends by raising RemoteConfigReaded, and all continuations run on Unity's main thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase;
using Firebase.Extensions;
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
	/// Raised when the remote values have been read into the AdsData, or the defaults kept.
	/// </summary>
	public Action RemoteConfigReaded;

	/// <summary>
	/// Keeps the AdsData so that ReadAllData, called later from the async callbacks, writes the
	/// fetched values into it.
	/// </summary>
	public void Init(AdsData adsConfigurationData)
	{
		_adsRemoteConfigurationData = adsConfigurationData;
		defaults = new Dictionary<string, object>();
		// The current field values become the defaults, so a key with no remote value reads back
		// what the AdsData already held.
		InitializeRemoteParams(adsConfigurationData, ref defaults);
		// The two structured settings are stored as JSON text under their field names rather than
		// under inspector keys.
		DefaultsParams_Android8_1(ref adsConfigurationData, ref defaults);
		// Starts the asynchronous chain; the method returns before any value is read.
		CheckFirebaseStatus();
	}

	/// <summary>
	/// Each key here pairs with the same AdsData field in GetRemoteParams, so a setting added here
	/// also needs its matching Read there.
	/// </summary>
	private void InitializeRemoteParams(AdsData adsConfigurationData, ref Dictionary<string, object> defaultValues)
	{
		AddDefault(defaultValues, time_for_event, adsConfigurationData.time_for_event);
		AddDefault(defaultValues, version_key, adsConfigurationData.version);
		AddDefault(defaultValues, interstitial_first_time_key, adsConfigurationData.interstitial_first_time);
		AddDefault(defaultValues, interstitial_generic_timer_key, adsConfigurationData.interstitial_generic_timer);
		AddDefault(defaultValues, interstitial_pause_times_key, adsConfigurationData.interstitial_pause_times);
		AddDefault(defaultValues, interstitial_in_game_start_timer_key, adsConfigurationData.interstitial_in_game_start_timer);
		AddDefault(defaultValues, interstitial_in_game_countdown_timer_key, adsConfigurationData.interstitial_in_game_countdown_timer);
		AddDefault(defaultValues, interstitial_fail_number_key, adsConfigurationData.interstitial_fail_number);
		AddDefault(defaultValues, interstitial_amplitude_key, adsConfigurationData.interstitial_amplitude);
		AddDefault(defaultValues, weldalor_i_in_game_start_key, adsConfigurationData.ecds_i_in_game_start);
		AddDefault(defaultValues, weldalor_i_garage_key, adsConfigurationData.ecds_i_garage);
		AddDefault(defaultValues, weldalor_i_challenge_fail_retry_key, adsConfigurationData.ecds_i_challenge_fail_retry);
		AddDefault(defaultValues, weldalor_i_challenge_start_key, adsConfigurationData.ecds_i_challenge_start);
		AddDefault(defaultValues, weldalor_i_challenge_end_key, adsConfigurationData.ecds_i_challenge_end);
		AddDefault(defaultValues, weldalor_i_pause_key, adsConfigurationData.ecds_i_pause);
		AddDefault(defaultValues, weldalor_i_in_game_countdown_key, adsConfigurationData.ecds_i_in_game_countdown);
		AddDefault(defaultValues, max_videos_per_hour_key, adsConfigurationData.max_videos_per_hour);
		AddDefault(defaultValues, video_reward_cooldown_key, adsConfigurationData.video_reward_cooldown);
		AddDefault(defaultValues, currency_reward_key, adsConfigurationData.currency_reward);
		// A list is joined into one comma-separated string, so {"a","b"} gives "a,b", and a null
		// list gives "".
		AddDefault(defaultValues, time_servers_key, JoinList(adsConfigurationData.time_servers));
		AddDefault(defaultValues, rewarded_home_activation_key, adsConfigurationData.rewarded_home_activation);
		AddDefault(defaultValues, amplitude_countries_key, JoinList(adsConfigurationData.amplitude_countries));
	}

	/// <summary>
	/// JsonUtility serialises only the objects' serialisable fields, and GetRemoteParams_Android8_1
	/// parses that same JSON shape back.
	/// </summary>
	private void DefaultsParams_Android8_1(ref AdsData adsConfigurationData, ref Dictionary<string, object> defaultValues)
	{
		defaultJSON_A = JsonUtility.ToJson(adsConfigurationData.android8_1_filters);
		defaultJSON_B = JsonUtility.ToJson(adsConfigurationData.android8_1_placements);
		// nameof fixes these keys to the field names, so the remote config must use exactly those
		// names.
		defaultValues[nameof(AdsData.android8_1_filters)] = defaultJSON_A;
		defaultValues[nameof(AdsData.android8_1_placements)] = defaultJSON_B;
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// The defaults are set before the fetch, so keys missing on the server still answer the local
	/// defaults.
	/// </summary>
	private void GetFirebaseConfig()
	{
		Firebase.RemoteConfig.FirebaseRemoteConfig remoteConfig = Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance;
		remoteConfig.SetDefaultsAsync(defaults).ContinueWithOnMainThread(task =>
		{
			// isFetching is static, so it is shared by every instance; it stays true until
			// SetFireBaseValues runs.
			isFetching = true;
			remoteConfig.FetchAsync().ContinueWithOnMainThread(SetFireBaseValues);
		});
	}

	/// <summary>
	/// Both branches end in ReadAllData, so RemoteConfigReaded fires once per fetch whether the
	/// fetch succeeded or not.
	/// </summary>
	private void SetFireBaseValues(Task task)
	{
		isFetching = false;
		// A failed fetch still reads, and the keys then answer whatever the Firebase instance
		// holds, the registered defaults at least.
		if (task.IsFaulted || task.IsCanceled)
		{
			// Without fetched values the defaults are what the reads answer.
			Debug.Log("FirebaseRemoteConfig: fetch failed, the defaults stay. " + task.Exception?.GetBaseException().Message);
			ReadAllData();
			return;
		}
		// Fetched values take effect only after ActivateAsync, so the read waits for it; the
		// continuation reads whatever the activation result is.
		Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.ActivateAsync().ContinueWithOnMainThread(activated => ReadAllData());
	}

	private void FinishedReading()
	{
		RemoteConfigReaded?.Invoke();
	}

	/// <summary>
	/// CheckAndFixDependenciesAsync must complete with Available before any Remote Config call is
	/// made.
	/// </summary>
	private void CheckFirebaseStatus()
	{
		FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
		{
			if (task.Result == DependencyStatus.Available)
			{
				firebaseInitSuccess = true;
				GetFirebaseConfig();
				return;
			}
			// Without Firebase the AdsData keeps its inspector values, and listeners are still
			// told that reading is over.
			firebaseInitFail = true;
			Debug.LogWarning("FirebaseRemoteConfig: Firebase is not available (" + task.Result + "), the defaults stay.");
			FinishedReading();
		});
	}

	/// <summary>
	/// Only keys whose value came from the server or from the defaults overwrite a field; all other
	/// fields stay as they were.
	/// </summary>
	private void GetRemoteParams(ref AdsData adsRemoteConfig)
	{
		Read(time_for_event, ref adsRemoteConfig.time_for_event);
		// The version arrives as a 64-bit integer and is cast to int, so a value outside the int
		// range does not keep its value.
		if (TryGetValue(version_key, out Firebase.RemoteConfig.ConfigValue version))
		{
			adsRemoteConfig.version = (int)version.LongValue;
		}
		Read(interstitial_first_time_key, ref adsRemoteConfig.interstitial_first_time);
		Read(interstitial_generic_timer_key, ref adsRemoteConfig.interstitial_generic_timer);
		Read(interstitial_pause_times_key, ref adsRemoteConfig.interstitial_pause_times);
		Read(interstitial_in_game_start_timer_key, ref adsRemoteConfig.interstitial_in_game_start_timer);
		Read(interstitial_in_game_countdown_timer_key, ref adsRemoteConfig.interstitial_in_game_countdown_timer);
		Read(interstitial_fail_number_key, ref adsRemoteConfig.interstitial_fail_number);
		Read(interstitial_amplitude_key, ref adsRemoteConfig.interstitial_amplitude);
		Read(weldalor_i_in_game_start_key, ref adsRemoteConfig.ecds_i_in_game_start);
		Read(weldalor_i_garage_key, ref adsRemoteConfig.ecds_i_garage);
		Read(weldalor_i_challenge_fail_retry_key, ref adsRemoteConfig.ecds_i_challenge_fail_retry);
		Read(weldalor_i_challenge_start_key, ref adsRemoteConfig.ecds_i_challenge_start);
		Read(weldalor_i_challenge_end_key, ref adsRemoteConfig.ecds_i_challenge_end);
		Read(weldalor_i_pause_key, ref adsRemoteConfig.ecds_i_pause);
		Read(weldalor_i_in_game_countdown_key, ref adsRemoteConfig.ecds_i_in_game_countdown);
		Read(max_videos_per_hour_key, ref adsRemoteConfig.max_videos_per_hour);
		Read(video_reward_cooldown_key, ref adsRemoteConfig.video_reward_cooldown);
		Read(currency_reward_key, ref adsRemoteConfig.currency_reward);
		// The string[] overload splits the comma-separated text made by JoinList back into a list.
		Read(time_servers_key, ref adsRemoteConfig.time_servers);
		Read(rewarded_home_activation_key, ref adsRemoteConfig.rewarded_home_activation);
		Read(amplitude_countries_key, ref adsRemoteConfig.amplitude_countries);
	}

	/// <summary>
	/// A key with a value is parsed as JSON and replaces the whole object; fields absent from the
	/// JSON keep the new object's initial values.
	/// </summary>
	private void GetRemoteParams_Android8_1(ref AdsData adsRemoteConfig)
	{
		if (TryGetValue(nameof(AdsData.android8_1_filters), out Firebase.RemoteConfig.ConfigValue filters))
		{
			adsRemoteConfig.android8_1_filters = JsonUtility.FromJson<Android8_1_Filters>(filters.StringValue);
		}
		if (TryGetValue(nameof(AdsData.android8_1_placements), out Firebase.RemoteConfig.ConfigValue placements))
		{
			adsRemoteConfig.android8_1_placements = JsonUtility.FromJson<Android8_1_AdsPlacements>(placements.StringValue);
		}
	}

	/// <summary>
	/// Public, so it can also be called directly to re-read the values the Firebase instance holds
	/// now; it must come after Init, since it writes into the AdsData given there.
	/// </summary>
	public void ReadAllData()
	{
		GetRemoteParams(ref _adsRemoteConfigurationData);
		GetRemoteParams_Android8_1(ref _adsRemoteConfigurationData);
		FinishedReading();
	}

	/// <summary>
	/// A remote flag; a key with no value answers defaultValue.
	/// </summary>
	public static bool GetBool(string key, bool defaultValue)
	{
		// Works before Init too: a key with neither a remote value nor a default has the
		// StaticValue source and answers defaultValue.
		return TryGetValue(key, out Firebase.RemoteConfig.ConfigValue value) ? value.BooleanValue : defaultValue;
	}

	/// <summary>
	/// A key left empty in the inspector is not read or given a default.
	/// </summary>
	private static void AddDefault(Dictionary<string, object> defaultValues, string key, object value)
	{
		// When a key repeats, the later value replaces the earlier one.
		if (!string.IsNullOrEmpty(key))
		{
			defaultValues[key] = value;
		}
	}

	/// <summary>
	/// Used by every read; it answers false for an empty key, or when the Firebase instance has no
	/// value for the key.
	/// </summary>
	private static bool TryGetValue(string key, out Firebase.RemoteConfig.ConfigValue value)
	{
		value = default(Firebase.RemoteConfig.ConfigValue);
		if (string.IsNullOrEmpty(key))
		{
			return false;
		}
		value = Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.GetValue(key);
		// StaticValue is the source Firebase reports when there is neither a fetched value nor a
		// default, so only those two count as present.
		return value.Source != Firebase.RemoteConfig.ValueSource.StaticValue;
	}

	private static void Read(string key, ref float field)
	{
		if (TryGetValue(key, out Firebase.RemoteConfig.ConfigValue value))
		{
			// Numbers arrive as double and are narrowed to float.
			field = (float)value.DoubleValue;
		}
	}

	private static void Read(string key, ref bool field)
	{
		if (TryGetValue(key, out Firebase.RemoteConfig.ConfigValue value))
		{
			field = value.BooleanValue;
		}
	}

	/// <summary>
	/// Lists travel as one comma-separated string.
	/// </summary>
	private static void Read(string key, ref string[] field)
	{
		if (TryGetValue(key, out Firebase.RemoteConfig.ConfigValue value))
		{
			// Pieces are not trimmed, so "a, b" yields "a" and " b"; an empty string yields an
			// empty array rather than one empty element.
			field = value.StringValue.Length == 0 ? new string[0] : value.StringValue.Split(',');
		}
	}

	private static string JoinList(string[] list)
	{
		// A null list becomes "", which Read turns back into an empty array, not null.
		return list == null ? "" : string.Join(",", list);
	}
}
