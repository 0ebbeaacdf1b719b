/*
 * Declares plain data types for a mobile driving game: serializable records for rows of economy
 * tables (car prices, challenges, in-app purchases, daily rewards, missions), which EconomyData
 * gathers into one object, plus enums for challenge, camera, control and spawn states, a few
 * MonoBehaviours that only hold inspector fields, and a constants class of Google Play Games IDs.
 * Only GameMode carries logic, looking up the sector zone for a map. The rest are field holders
 * with no methods.
 */
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marked [Serializable] so Unity serializes its public fields; renaming a field changes the key it
/// is stored and read under, as for the other records here.
/// </summary>
[Serializable]
public class CarPricesIF
{
	public string car_id;
	public bool is_active;
	public string blueprint_id;
	public int garage_order;
	public int currency;
	public int meters;
	public int blueprint;
	public string challenge;
	public bool is_owned;
	public string unlock_1;
	public string unlock_2;
}

/// <summary>
/// Holds a world-space position and rotation, with the target scene given three ways: path, numeric
/// id and name.
/// </summary>
[Serializable]
public class CarSpawnPoint
{
	public bool loadMapSector;
	public CarSpawnPointType cameFrom;
	public Scenes mapSector;
	public Vector3 globalPosition;
	public Quaternion globalRotation;
	public string scenePath;
	public int scene_id;
	public string sceneName;
}

/// <summary>
/// Values are set explicitly, so an int cast back to this enum keeps its meaning only while the
/// numbers stay unchanged.
/// </summary>
public enum CarSpawnPointType : int
{
	Default = 0,
	ChangeCar = 1,
	ActionPhase = 2,
	GaragePaint = 3,
	Challenge = 4,
	ChallengeReset = 5,
	LifeGuard = 6,
}

public enum CarUnlockedBy_Original : int
{
	currency_pack = 0,
	km = 1,
	currency_car_from_pack = 2,
	km_and_blueprints = 3,
	currency_car = 4,
	daily_reward = 5,
	starter_pack = 6,
	challenges_Trial = 7,
	challenges_Crashable = 8,
	challenges_DEFAULT = 9,
}

public enum ChallangeResult_Original : int
{
	success = 0,
	fail = 1,
	pause_leave = 2,
	restart_leave = 3,
	car_unlocked_leave = 4,
}

/// <summary>
/// Zero is none, the default of an unset field; 1 to 12 run in blocks of four per kind, so
/// destruction_2 is 6, the second entry of the block that starts at 5.
/// </summary>
public enum ChallengeID : int
{
	none = 0,
	radar_1 = 1,
	radar_2 = 2,
	radar_3 = 3,
	radar_4 = 4,
	destruction_1 = 5,
	destruction_2 = 6,
	destruction_3 = 7,
	destruction_4 = 8,
	trial_1 = 9,
	trial_2 = 10,
	trial_3 = 11,
	trial_4 = 12,
	Race_Vinewood_Polygon1_Time_60s_Licence = 13,
	Race_VinewoodCorkscrew_Polygon1_Time_60s_Licence = 14,
	Drift_Vinewood_Polygon1_Points_10000pts_Licence = 15,
	Race_Canyon_Polygon1_Time_75s_Licence = 16,
	Drift_Canyon_Polygon1_Points_15000pts_Licence = 17,
	Race_CanyonEco_Polygon1_Time_75s_Licence = 18,
	Race_Mars_Polygon1_Time_35s_Licence = 19,
	Race_MarsBlueCorkscrew_Polygon1_Time_35s_Licence = 20,
	Drift_Mars_Polygon1_Points_5000pts_Licence = 21,
	Race_Oasis_Polygon1_Time_60s_Licence = 22,
	Drift_Oasis_Polygon1_Points_10000pts_Licence = 23,
	Race_OasisSandstone_Polygon1_Time_60s_Licence = 24,
	BrandNew = 25,
	TrialChallenge = 26,
	TryDucati = 27,
	GetCash = 28,
	Move10 = 29,
	Watch3Vids = 30,
	Levelx3 = 31,
	Earn300k = 32,
	Earn400kWithin2HoursAfterFinish = 33,
	WatchVideoWithin30m = 34,
}

public enum ChallengeState : int
{
	TravellingCam = 0,
	PreChallenge = 1,
	WaitForGas = 2,
	Playing = 3,
	PostChallenge = 4,
	CarStationary = 5,
	challengeStart = 6,
	challengeCompleted = 7,
	challengeLost = 8,
}

/// <summary>
/// Numbering differs from ChallengeType_Original, where Radar is 0, so a plain int cast between the
/// two is wrong: radar (2) here becomes Trial (2) there.
/// </summary>
public enum ChallengeType : int
{
	none = 0,
	trial = 1,
	radar = 2,
	destruction = 3,
}

public enum ChallengeType_Original : int
{
	Radar = 0,
	Crashable = 1,
	Trial = 2,
}

[Serializable]
public class ChallengesIF
{
	public string challenge_id;
	public string car_reward;
	public int currency_reward;
	public int target;
	public int timer;
	public string leaderboard_id;
}

/// <summary>
/// The two overloads take daily data either as key-value pairs or as one string.
/// </summary>
public interface CloudPlayerPrefsController
{
	void ReadDataDaily(Dictionary<string, string> data);
	void ReadDataDaily(string data);
}

public enum ControlType : int
{
	Wheel = 0,
	Accelerometer = 1,
	Buttons = 2,
	Default_buttons = 3,
	Arrows = 4,
}

public enum Customization_Original : int
{
	currency = 0,
	video = 1,
}

[Serializable]
public class DailyRewardInfo_Debug
{
	public Text Day;
	public Text FirsTime;
	public Text CurrentDaily;
	public Text Status;
	public Text LastClaim;
	public Text ClaimedDate;
	public Text SkipTime;
}

[Serializable]
public class DailyRewardQuery
{
	private DailyRewardInfo[] dailyRewardInfos;
}

[Serializable]
public enum DailyRewardStatus : int
{
	Blocked = 0,
	MustReset = 1,
	WaitingToClaim = 2,
	ReadyToClaim = 3,
	AlreadyClaimed = 4,
}

public enum DailyReward_OptionType : int
{
	None = 0,
	Currency = 1,
	Car = 2,
}

/// <summary>
/// Holds two reward slots, each a type string paired with a value string, so the reader must parse
/// the value according to its type.
/// </summary>
[Serializable]
public class Daily_RewardIF
{
	public int day;
	public string reward_type_1;
	public string reward_value_1;
	public string reward_type_2;
	public string reward_value_2;
	public int save_reward_id;
}

[Serializable]
public class DaylyReward_Option
{
	public DailyReward_OptionType type;
	public int currency;
	public CarID carID;
}

/// <summary>
/// Each array holds the rows of one table; some field names differ from their element type, for
/// example retention_reward holds MissionsIF and shop_order holds StoreOrderIF.
/// </summary>
[Serializable]
public class EconomyData
{
	public CarPricesIF[] car_prices;
	public CarBundlesIF[] car_bundles;
	public StarterPackIF[] starter_pack;
	public IapIF[] iap;
	public IapRecommendationIF[] iap_recommendation;
	public MissionsIF[] retention_reward;
	public Daily_RewardIF[] daily_reward;
	public StoreOrderIF[] shop_order;
	public VanityIF[] vanity;
	public ChallengesIF[] challenges;
}

public class EditorLabel : MonoBehaviour
{
	public bool showInRunTime;
	public string text;
}

/// <summary>
/// These are const, so their values are copied into calling code at compile time; changing one
/// takes effect only in code that is recompiled.
/// </summary>
public static class GPGSIds
{
	public const string achievement_test1 = "ACHIEVEMENT_TEST1_ID";
	public const string leaderboard_destruction_1 = "LEADERBOARD_DESTRUCTION_1_ID";
	public const string achievement_test3 = "ACHIEVEMENT_TEST3_ID";
	public const string achievement_test2 = "ACHIEVEMENT_TEST2_ID";
	public const string leaderboard_radar_2 = "LEADERBOARD_RADAR_2_ID";
	public const string leaderboard_destruction_3 = "LEADERBOARD_DESTRUCTION_3_ID";
	public const string leaderboard_trial_4 = "LEADERBOARD_TRIAL_4_ID";
	public const string leaderboard_radar_1 = "LEADERBOARD_RADAR_1_ID";
	public const string leaderboard_radar_3 = "LEADERBOARD_RADAR_3_ID";
	public const string leaderboard_trial_1 = "LEADERBOARD_TRIAL_1_ID";
	public const string leaderboard_trial_2 = "LEADERBOARD_TRIAL_2_ID";
	public const string leaderboard_trial_3 = "LEADERBOARD_TRIAL_3_ID";
	public const string leaderboard_destruction_2 = "LEADERBOARD_DESTRUCTION_2_ID";
	public const string leaderboard_destruction_4 = "LEADERBOARD_DESTRUCTION_4_ID";
	public const string achievement_test_incremental_1 = "ACHIEVEMENT_TEST_INCREMENTAL_1_ID";
	public const string leaderboard_radar_4 = "LEADERBOARD_RADAR_4_ID";
	public const string achievement_test5 = "ACHIEVEMENT_TEST5_ID";
	public const string achievement_test4 = "ACHIEVEMENT_TEST4_ID";
}

/// <summary>
/// A mode of play with the scenes it loads: its map, an extra scene, and the sector zone of each map.
/// </summary>
[Serializable]
public class GameMode
{
	/// <summary>
	/// Explicit values keep stored ints mapped to the same mode.
	/// </summary>
	public enum Mode : int
	{
		Free = 0,
		Checkpoint = 1,
		Traffic = 2,
	}

	public Mode mode;
	public Scenes map;
	public Scenes addictionalScene;
	/// <summary>
	/// Initialized inline so that GetZone on a newly constructed GameMode searches an empty list
	/// rather than failing on null.
	/// </summary>
	public List<SectorZone> sectorZones = new List<SectorZone>();

	/// <summary>
	/// List.Find scans in order and returns the first zone whose map equals scene, or the type's
	/// default when none matches; if two zones share a map, the later one is never returned.
	/// </summary>
	public SectorZone GetZone(Scenes scene)
	{
		return sectorZones.Find(zone => zone.map == scene);
	}
}

public enum GameplayCameraView : int
{
	ThirdPersonCamera = 0,
	LeftFrontWheelCamera = 1,
	HoodCamera = 2,
	InteriorCamera = 3,
}

public enum Gift_Placement : int
{
	top_bar_main = 0,
	top_bar_action_phase = 1,
	hud_action_phase = 2,
}

public class HierarchyHighlighterComponent : MonoBehaviour
{
	public bool highlight;
	public Color color;
}

public enum IAP_Original : int
{
	starter_pack = 0,
	remove_ads = 1,
}

/// <summary>
/// LogRevenue passes the store receipt and its signature along with the price, so an implementation
/// can check the purchase before recording it.
/// </summary>
public interface IAnalitycsEvents
{
	void LogEvent(string eventId, Dictionary<string, object> paramsEvents);
	void LogRevenue(string productId, double price, string receipt, string receiptSignature, Dictionary<string, object> paramsEvents);
}

/// <summary>
/// One purchasable item, with a separate product id for each store; consumable is kept as a string
/// rather than a bool.
/// </summary>
[Serializable]
public class IapIF
{
	public string item;
	public string type;
	public int currency;
	public string price_no_internet;
	public string product_id_android;
	public string product_id_ios;
	public string product_id_amazon;
	public string consumable;
}

/// <summary>
/// Pairs a currency amount with the name of the pack to suggest for it.
/// </summary>
[Serializable]
public class IapRecommendationIF
{
	public int currency_needed;
	public string recommended_pack;
}

/// <summary>
/// Margins are given as percentages, with a separate canvas scale factor; the RectTransform is kept
/// private.
/// </summary>
public class IphoneXUiModifier : MonoBehaviour
{
	public float sidesMarginPercentage;
	public float bottomMarginPercentage;
	public float canvasScale;
	private RectTransform rectTransform;
}

/// <summary>
/// One retention reward row: condition_value is the threshold, reward the amount, and
/// save_reward_id a separate id.
/// </summary>
[Serializable]
public class MissionsIF
{
	public string reward_type;
	public int condition_value;
	public int reward;
	public int save_reward_id;
}

/// <summary>
/// Explicit values keep each placement's numeric code fixed if entries are reordered.
/// </summary>
public enum Network_Analytic_Placement : int
{
	i_pause = 0,
	i_garage = 1,
	i_challenge_start = 2,
	i_challenge_end = 3,
	i_in_game_start = 4,
	i_in_game_countdown = 5,
	i_challenge_fail_retry = 6,
}
