/*
 * Turns gameplay values into the analytics categories and strings reported elsewhere: distance
 * buckets, enum-to-enum mappings with a fallback for unknown values, and a reference price looked
 * up from substrings of a product ID.
 */
using System;

public static class AnalyticsConversor
{
	public static int ConvertMetersToWELDALORMilestones(float meters)
	{
		// 39.37008 is the number of inches in a meter. Each bound is an inclusive upper limit, so
		// 2 m gives 78.74 inches, which falls in bucket 2, and exactly 10 inches still gives 0.
		float inches = meters * 39.37008f;
		int result;
		if (inches <= 10f)
		{
			result = 0;
		}
		else if (inches <= 25f)
		{
			result = 1;
		}
		else if (inches <= 100f)
		{
			result = 2;
		}
		else if (inches <= 250f)
		{
			result = 3;
		}
		else if (inches <= 500f)
		{
			result = 4;
		}
		else if (inches <= 1000f)
		{
			result = 5;
		}
		else
		{
			result = 6;
		}
		return result;
	}

	/// <summary>
	/// The four trial IDs and the four destruction IDs map to their categories; every other ID,
	/// such as a radar one, falls to challenges_DEFAULT.
	/// </summary>
	public static CarUnlockedBy_Original ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID challengeID)
	{
		switch (challengeID)
		{
		case ChallengeID.trial_1:
		case ChallengeID.trial_2:
		case ChallengeID.trial_3:
		case ChallengeID.trial_4:
			return CarUnlockedBy_Original.challenges_Trial;
		case ChallengeID.destruction_1:
		case ChallengeID.destruction_2:
		case ChallengeID.destruction_3:
		case ChallengeID.destruction_4:
			return CarUnlockedBy_Original.challenges_Crashable;
		default:
			return CarUnlockedBy_Original.challenges_DEFAULT;
		}
	}

	/// <summary>
	/// Returns the enum member's name, or its number if the value has no named member.
	/// </summary>
	public static string BlueprintIDToOriginalBlueprint(BlueprintID blueprintID)
	{
		return blueprintID.ToString();
	}

	/// <summary>
	/// Destruction is reported as Crashable, and any unlisted type falls back to Trial.
	/// </summary>
	public static ChallengeType_Original ChallengeTypeToOriginal(ChallengeType challengeType)
	{
		switch (challengeType)
		{
		case ChallengeType.trial:
			return ChallengeType_Original.Trial;
		case ChallengeType.radar:
			return ChallengeType_Original.Radar;
		case ChallengeType.destruction:
			return ChallengeType_Original.Crashable;
		default:
			return ChallengeType_Original.Trial;
		}
	}

	public static string ChallengeIDToOriginalChallengeID(ChallengeID challengeID)
	{
		return challengeID.ToString();
	}

	/// <summary>
	/// Matching is a case-sensitive substring test in the order written, so the first match wins; a
	/// null productID throws.
	/// </summary>
	public static double GetPriceReferenceFromProductID(string productID)
	{
		// This check must stay ahead of "removeads", since any ID containing "removeadsoffer" also
		// contains "removeads" and would otherwise be priced 1.99 instead of 0.99.
		if (productID.Contains("removeadsoffer"))
		{
			return REMOVE_ADS_OFFER_PRICE;
		}
		if (productID.Contains("removeads"))
		{
			return REMOVE_ADS_PRICE;
		}
		if (productID.Contains("initialpack"))
		{
			return INITIAL_PACK_PRICE;
		}
		if (productID.Contains("starterpack"))
		{
			return STARTER_PACK_PRICE;
		}
		if (productID.Contains("casualpack"))
		{
			return CASUAL_PACK_PRICE;
		}
		if (productID.Contains("professionalpack"))
		{
			return PROFESSIONAL_PACK_PRICE;
		}
		if (productID.Contains("extremepack"))
		{
			return EXTREME_PACK_PRICE;
		}
		if (productID.Contains("ultimatepack"))
		{
			return ULTIMATE_PACK_PRICE;
		}
		if (productID.Contains("exclusivepack"))
		{
			return EXCLUSIVE_PACK_PRICE;
		}
		// An ID that matches none of the substrings is priced like the casual pack.
		return 4.99;
	}

	/// <summary>
	/// Any view without its own case, including new enum members, is reported as default_exterior.
	/// </summary>
	public static ManagerAnalytics.Camera_Use GetCameraUseFromCameraView(GameplayCameraView cameraView)
	{
		switch (cameraView)
		{
		case GameplayCameraView.ThirdPersonCamera:
			return ManagerAnalytics.Camera_Use.exterior;
		case GameplayCameraView.LeftFrontWheelCamera:
			return ManagerAnalytics.Camera_Use.wheel;
		case GameplayCameraView.HoodCamera:
			return ManagerAnalytics.Camera_Use.hood;
		case GameplayCameraView.InteriorCamera:
			return ManagerAnalytics.Camera_Use.interior;
		default:
			return ManagerAnalytics.Camera_Use.default_exterior;
		}
	}

	/// <summary>
	/// Time rewards are reported as hourly and distance rewards as km; unknown types fall back to
	/// daily.
	/// </summary>
	public static Rewards_Original GetRewardsOriginal(RewardType rewardType)
	{
		switch (rewardType)
		{
		case RewardType.time:
			return Rewards_Original.hourly;
		case RewardType.daily:
			return Rewards_Original.daily;
		case RewardType.distance:
			return Rewards_Original.km;
		default:
			return Rewards_Original.daily;
		}
	}

	/// <summary>
	/// Reference prices used only by GetPriceReferenceFromProductID.
	/// </summary>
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
