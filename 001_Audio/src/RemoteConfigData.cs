using System;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x02000125 RID: 293
[Token(Token = "0x2000125")]
[Serializable]
public class RemoteConfigData
{
	// Token: 0x040007A8 RID: 1960
	[Token(Token = "0x40007A8")]
	[FieldOffset(Offset = "0x10")]
	public AdsData[] remote_ads_android;

	// Token: 0x040007A9 RID: 1961
	[Token(Token = "0x40007A9")]
	[FieldOffset(Offset = "0x18")]
	public AdsData[] remote_ads_ios;

	/// <summary>
	/// The tutorial variations that show the yellow direction indicator.
	/// </summary>
	public static float[] first_tutorial_variation = new float[0];

	public float rewardedRate;

	public int logYellowDirectionIndicator;

	public bool iosReviewPopup;

	public bool magnetEnabled;

	public bool lightingQualityLowSettings;

	public bool chaserEnabled;

	public bool antiLagEnabled;

	public bool aiEnabled;

	public bool disableTutorials;

	public float aiTrafficSpeedFactor;

	public bool mysteryBoxesEnabled;

	public bool preBuildItems;

	public MinVersion MinVersion;

	public int localDeviceVersion;

	public bool ExistMinVersion
	{
		get
		{
			return MinVersion != null && MinVersion.Version > 0;
		}
	}

	/// <summary>
	/// Reads this device's Android SDK version.
	/// </summary>
	public void UpdateLocalDeviceVersions()
	{
		localDeviceVersion = BrireVio.Utils.Utils.GetSDKInt();
	}
}
