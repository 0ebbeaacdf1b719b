/*
 * Plain data with no behaviour: one public field per remote setting, held as a serialized field of
 * RemoteConfigInstanceInitializer, where RemoteConfig reads them.
 */
using System;

/// <summary>
/// The values the remote config falls back to while nothing has been read.
/// </summary>
[Serializable]
public class RemoteConfigDefaults
{
	/// <summary>
	/// No field has an initializer, so an instance built in code keeps the C# defaults until
	/// something sets it: 0 for numbers, false for flags, and null for strings, arrays and
	/// MaxVersion.
	/// </summary>
	public int best_score;

	public bool chaserEnabled;

	public int chaserProbability;

	public int chaserTrialCounter;

	public int chaserInitCounter;

	public int chaserDashboardTime;

	public int chaserSpawnDistance;

	public int magnetInitCounter;

	public int magnetTrialCounter;

	public int mysteryBoxesTrialCounter;

	public int mysteryBoxesInitCounter;

	public bool mysteryBoxesEnabled;

	public bool preBuildItems;

	public bool iosReviewPopup;

	public string eventExternalUrl;

	public int chaserDetectionDistanceStart;

	public int chaserDetectionDistanceUnit;

	public int[] chaserFrequencyStage;

	public float[] chaserSpeedStage;

	public string enableLogReview;

	public string[] Admob_RateUs;

	public string[] Admob_Banner;

	public string[] Admob_Interstitial;

	public string[] Admob_Rewarded;

	public string TestIdQA;

	public MaxVersion MaxVersion;

	public float first_tutorial_variation;
}
