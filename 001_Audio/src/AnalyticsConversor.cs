using System;

public static class AnalyticsConversor
{
	public static int ConvertMetersToWELDALORMilestones(float meters)
	{
		// Meters are turned into inches, since 1 m is about 39.37 in, before bucketing. For
		// example, 1 m is about 39.4 in, which gives milestone 2.
		float num = meters * 39.37008f;
		int result;
		// Upper bounds are inclusive: up to 10, 25, 100, 250, 500 and 1000 map to 0 through 5, and
		// anything above maps to 6.
		if (num <= 10f)
		{
			result = 0;
		}
		else if (num <= 25f)
		{
			result = 1;
		}
		else if (num <= 100f)
		{
			result = 2;
		}
		else if (num <= 250f)
		{
			result = 3;
		}
		else if (num <= 500f)
		{
			result = 4;
		}
		else if (num <= 1000f)
		{
			result = 5;
		}
		else
		{
			result = 6;
		}
		return result;
	}

	public static CarUnlockedBy_Original ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID challengeID)
	{
		switch (challengeID)
		{
		case ChallengeID.Race_Vinewood_Polygon1_Time_60s_Licence:
		case ChallengeID.Race_VinewoodCorkscrew_Polygon1_Time_60s_Licence:
		case ChallengeID.Drift_Vinewood_Polygon1_Points_10000pts_Licence:
			return CarUnlockedBy_Original.Map1_license;
		case ChallengeID.Race_Canyon_Polygon1_Time_75s_Licence:
		case ChallengeID.Drift_Canyon_Polygon1_Points_15000pts_Licence:
		case ChallengeID.Race_CanyonEco_Polygon1_Time_75s_Licence:
			return CarUnlockedBy_Original.Map2_license;
		case ChallengeID.Race_Mars_Polygon1_Time_35s_Licence:
		case ChallengeID.Race_MarsBlueCorkscrew_Polygon1_Time_35s_Licence:
		case ChallengeID.Drift_Mars_Polygon1_Points_5000pts_Licence:
			return CarUnlockedBy_Original.Map3_license;
		case ChallengeID.Race_Oasis_Polygon1_Time_60s_Licence:
		case ChallengeID.Drift_Oasis_Polygon1_Points_10000pts_Licence:
		case ChallengeID.Race_OasisSandstone_Polygon1_Time_60s_Licence:
			return CarUnlockedBy_Original.Map4_license;
		default:
			return CarUnlockedBy_Original.none;
		}
	}

	public static string BlueprintIDToOriginalBlueprint(BlueprintID blueprintID)
	{
		switch (blueprintID)
		{
		case BlueprintID.Map1:
			return "Map1_Blueprint";
		case BlueprintID.Map2:
			return "Map2_Blueprint";
		case BlueprintID.Map3:
			return "Map3_Blueprint";
		case BlueprintID.Map4:
			return "Map4_Blueprint";
		default:
			return "none";
		}
	}

	public static ChallengeType_Original ChallengeTypeToOriginal(ChallengeType challengeType)
	{
		switch (challengeType)
		{
		case ChallengeType.Race:
			return ChallengeType_Original.Race;
		case ChallengeType.Drift:
			return ChallengeType_Original.Drift;
		default:
			return ChallengeType_Original.Race;
		}
	}

	public static string ChallengeIDToOriginalChallengeID(ChallengeID challengeID)
	{
		switch (challengeID)
		{
		case ChallengeID.Race_Vinewood_Polygon1_Time_60s_Licence:
			return "OriginalVinewoodRace";
		case ChallengeID.Race_VinewoodCorkscrew_Polygon1_Time_60s_Licence:
			return "OriginalVinewoodCorkscrewRace";
		case ChallengeID.Drift_Vinewood_Polygon1_Points_10000pts_Licence:
			return "OriginalVinewoodDrift";
		case ChallengeID.Race_Canyon_Polygon1_Time_75s_Licence:
			return "OriginalCanyonRace";
		case ChallengeID.Drift_Canyon_Polygon1_Points_15000pts_Licence:
			return "OriginalCanyonDrift";
		case ChallengeID.Race_Mars_Polygon1_Time_35s_Licence:
			return "OriginalMarsRace";
		case ChallengeID.Race_MarsBlueCorkscrew_Polygon1_Time_35s_Licence:
			return "OriginalMarsCorkscrewRace";
		case ChallengeID.Drift_Mars_Polygon1_Points_5000pts_Licence:
			return "OriginalMarsDrift";
		case ChallengeID.Race_Oasis_Polygon1_Time_60s_Licence:
			return "OriginalOasisRace";
		case ChallengeID.Drift_Oasis_Polygon1_Points_10000pts_Licence:
			return "OriginalOasisDrift";
		case ChallengeID.Race_CanyonEco_Polygon1_Time_75s_Licence:
			return "OriginalCanyonEcoRace";
		case ChallengeID.Race_OasisSandstone_Polygon1_Time_60s_Licence:
			return "OriginalOasisSandstoneRace";
		default:
			return "None";
		}
	}

	/// <summary>
	/// Matching is by substring and in order, so "removeadsoffer" has to be checked before
	/// "removeads". Unmatched ids fall back to 4.99, and a null id throws.
	/// </summary>
	public static double GetPriceReferenceFromProductID(string productID)
	{
		// These literals repeat the price constants below, so a price change must be made in both
		// places.
		if (productID.Contains("removeadsoffer"))
		{
			return 0.99;
		}
		if (productID.Contains("removeads"))
		{
			return 1.99;
		}
		if (productID.Contains("initialpack"))
		{
			return 0.99;
		}
		if (productID.Contains("starterpack"))
		{
			return 2.99;
		}
		if (productID.Contains("casualpack"))
		{
			return 4.99;
		}
		if (productID.Contains("professionalpack"))
		{
			return 9.99;
		}
		if (productID.Contains("extremepack"))
		{
			return 19.99;
		}
		if (productID.Contains("ultimatepack"))
		{
			return 49.99;
		}
		if (productID.Contains("exclusivepack"))
		{
			return 99.99;
		}
		return 4.99;
	}

	public static ManagerAnalytics.Camera_Use GetCameraUseFromCameraView(GameplayCameraView cameraView)
	{
		switch (cameraView)
		{
		case GameplayCameraView.TopView:
			return ManagerAnalytics.Camera_Use.Top_View;
		case GameplayCameraView.RearView:
			return ManagerAnalytics.Camera_Use.Rear_View;
		case GameplayCameraView.FollowView:
			return ManagerAnalytics.Camera_Use.Follow_View;
		default:
			return ManagerAnalytics.Camera_Use.Rear_View;
		}
	}

	public static Rewards_Original GetRewardsOriginal(RewardType rewardType)
	{
		switch (rewardType)
		{
		case RewardType.None:
			return Rewards_Original.None;
		case RewardType.FreeSpin:
			return Rewards_Original.Free_Spin;
		case RewardType.GameCoins:
			return Rewards_Original.Game_Coins;
		default:
			return Rewards_Original.None;
		}
	}

	private const double REMOVE_ADS_OFFER_PRICE = 0.99;

	private const double INITIAL_PACK_PRICE = 0.99;

	private const double REMOVE_ADS_PRICE = 1.99;

	private const double STARTER_PACK_PRICE = 2.99;

	private const double CASUAL_PACK_PRICE = 4.99;

	private const double PROFESSIONAL_PACK_PRICE = 9.99;

	private const double EXTREME_PACK_PRICE = 19.99;

	private const double ULTIMATE_PACK_PRICE = 49.99;

	private const double EXCLUSIVE_PACK_PRICE = 99.99;
}
