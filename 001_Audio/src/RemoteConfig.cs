/*
 * Sets local remote-config defaults, starts Firebase Remote Config and, once values arrive,
 * adjusts feature flags, sends analytics and raises the static RemoteConfigReaded event. Loading
 * progress is reported at 10, 20, 50 and 80 percent along the way. Update and IsFilterByVersion
 * later act on the fetched values: a one-time prebuild after 60 seconds and a minimum-version
 * check.
 */
using System;
using System.Linq;
using UnityEngine;

public class RemoteConfig : Singleton<RemoteConfig>
{
	/// <summary>
	/// Static, so listeners can subscribe before the singleton exists; it is raised after the
	/// fetched values are applied.
	/// </summary>
	public static Action RemoteConfigReaded;

	public bool isRemoteConfigReaded;

	public TextAsset defaultDataJson;

	private RemoteConfigData data = new RemoteConfigData();

	public AdsData adsData = new AdsData();

	public FirebaseRemoteConfig fireBaseRemoteConfig;

	public int FilteredSdkVersion;

	private bool LaunchRemoteConfigSafeEvent;

	/// <summary>
	/// Only read inside this class, where Update uses it as a run-once counter; any nonzero value
	/// set from outside stops that block.
	/// </summary>
	public int DeviceSdkVersion { private get; set; }

	public override void Awake()
	{
		AppInit.UpdatePercentLoading(10);
		fireBaseRemoteConfig = new FirebaseRemoteConfig();
		// Defaults are assigned and the ready callback is hooked up before Init, so both are in
		// place before Firebase is started.
		DefaultsAndroid_81();
		fireBaseRemoteConfig.RemoteConfigReaded = OnFireBaseReady;
		fireBaseRemoteConfig.Init(adsData);
		base.Awake();
		AppInit.UpdatePercentLoading(20);
	}

	public void Start()
	{
		if (ExecuteShowFirstTime.instance != null)
		{
			ExecuteShowFirstTime.instance.ShowFirstTimeDesc();
		}
	}

	private void DefaultsAndroid_81()
	{
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults = new RemoteConfigDefaults();
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.best_score = 1000;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserEnabled = true;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserProbability = 10;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserTrialCounter = 5;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserInitCounter = 0;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserDashboardTime = 30;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserSpawnDistance = 5;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.magnetInitCounter = 3;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.magnetTrialCounter = 10;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.mysteryBoxesTrialCounter = 20;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.mysteryBoxesInitCounter = 5;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.mysteryBoxesEnabled = true;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.preBuildItems = true;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.iosReviewPopup = false;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.eventExternalUrl = "";
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserDetectionDistanceStart = 10;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserDetectionDistanceUnit = 5;
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserFrequencyStage = new int[6] { 70, 30, 25, 20, 15, 10 };
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.chaserSpeedStage = new float[6] { 16f, 18f, 21f, 22f, 23f, 25f };
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.enableLogReview = "";
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.Admob_RateUs = new string[3] { "YOUR_ADS_UNIT", "YOUR_ADS_UNIT", "YOUR_ADS_UNIT" };
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.Admob_Banner = new string[3] { "YOUR_ADS_UNIT", "YOUR_ADS_UNIT", "YOUR_ADS_UNIT" };
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.Admob_Interstitial = new string[3] { "YOUR_ADS_UNIT", "YOUR_ADS_UNIT", "YOUR_ADS_UNIT" };
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.Admob_Rewarded = new string[3] { "YOUR_ADS_UNIT", "YOUR_ADS_UNIT", "YOUR_ADS_UNIT" };
		RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.TestIdQA = "YOUR_TEST_ID";
		Debug.Log("RemoteConfig: Android 81 defaults (FULL remoteConfigDefaults) assigned.");
	}

	/// <summary>
	/// Runs when Firebase reports ready. It sets up the event manager, fills in missing defaults,
	/// and applies the fetched values to ads data and flags. Listeners are notified last, so they
	/// see the adjusted values.
	/// </summary>
	private void OnFireBaseReady()
	{
		AppInit.UpdatePercentLoading(50);
		new GameObject("EventManager").AddComponent<EventManager>();
		ExecuteShowLabel.IsLabel = false;
		// MaxVersion may be absent from the defaults; creating it here keeps later reads from
		// seeing null.
		if (RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.MaxVersion == null)
		{
			RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.MaxVersion = new();
		}
		if (AppInit.useSensitive > 0)
		{
			ExecuteShowLabel.SkipSwitch = true;
		}
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			// Reads the first four characters of the engine version as a float, so "2021.3.5f1"
			// gives 2021; an unparsable prefix reports 0.
			if (!float.TryParse(Application.unityVersion.Substring(0, 4), out var editorVersion))
			{
				editorVersion = 0f;
			}
			ManagerAnalytics.instance.SendEvent_CorrectlyEditorVersion(isActive: true, editorVersion);
		}
		// Ads data is rebuilt from the fetched config, replacing the instance passed to Init.
		adsData = new AdsData(RemoteConfigInstanceInitializer.instance);
		isRemoteConfigReaded = true;
		data.UpdateLocalDeviceVersions();
		RemoteConfigData remoteConfigData = RemoteConfigInstanceInitializer.instance.remoteConfigData;
		ManagerAnalytics.instance.SendEvent_ReceivedDataFromRemoteConfig(remoteConfigData.rewardedRate);
		// A configured tutorial variation found in the static list, or the database feature flag,
		// forces the indicator to 1, which also sends the opening tutorial event below.
		if (RemoteConfigData.first_tutorial_variation.Contains<float>(RemoteConfigInstanceInitializer.instance.remoteConfigDefaults.first_tutorial_variation) || MachineDB.FeatureIsEnabled(DBFeatures.first_tutorial_variation))
		{
			remoteConfigData.logYellowDirectionIndicator = 1;
		}
		if (remoteConfigData.logYellowDirectionIndicator <= 1)
		{
			ManagerAnalytics.instance.SendEvent_tutorial(ManagerAnalytics.TutorialStep.TheRealOpeningEvent, 0f);
		}
		// With the review popup on and buildId 0, optional features are switched off, AI traffic
		// speed factor is set to 3, and the review process is flagged in analytics.
		if (RemoteConfigInstanceInitializer.instance.remoteConfigData.iosReviewPopup && AppInit.buildId == 0)
		{
			RemoteConfigInstanceInitializer.instance.remoteConfigData.magnetEnabled = false;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.lightingQualityLowSettings = true;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.chaserEnabled = false;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.antiLagEnabled = false;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.aiEnabled = false;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.disableTutorials = true;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.aiTrafficSpeedFactor = 3f;
			RemoteConfigInstanceInitializer.instance.remoteConfigData.mysteryBoxesEnabled = false;
			ManagerAnalytics.instance.SetActiveReviewProcess(active: true);
		}
		// Raised after every change above; the null-conditional call tolerates having no
		// subscriber.
		RemoteConfigReaded?.Invoke();
		AppInit.UpdatePercentLoading(80);
	}

	private void OnDisable()
	{
		// On Android only, a snapshot of the current ads data is sent as the remote result.
		if (Application.platform == RuntimePlatform.Android)
		{
			ManagerAnalytics.instance.SendEvent_RemoteResult(new RemoteConfigDAO(RemoteConfig.instance.adsData));
		}
	}

	public AdsData GetRemoteConfigAdsData()
	{
		return adsData;
	}

	public void LoadData(AdsData remoteData)
	{
		adsData = remoteData;
	}

	private void Update()
	{
		// Runs once: the first frame in the waitingForClosingDirty state at least 60 seconds after
		// level load bumps DeviceSdkVersion from 0 to 1, so the condition fails afterwards.
		if (AppInit.currentState == AppInit.AppLoadState.waitingForClosingDirty && Time.timeSinceLevelLoad >= 60f && DeviceSdkVersion == 0)
		{
			DeviceSdkVersion++;
			if (RemoteConfigInstanceInitializer.instance.remoteConfigData.preBuildItems)
			{
				new GameObject("Garage_PreBuildItems").AddComponent<Garage_PreBuildItems>();
			}
		}
	}

	public bool IsFilterByVersion(bool feature)
	{
		// True only when the feature is on, a minimum version is configured and FilteredSdkVersion
		// is below it: 28 against a minimum of 30 gives true, while 30 gives false.
		if (feature && RemoteConfigInstanceInitializer.instance.remoteConfigData.ExistMinVersion)
		{
			return FilteredSdkVersion < RemoteConfigInstanceInitializer.instance.remoteConfigData.MinVersion.Version;
		}
		return false;
	}
}
