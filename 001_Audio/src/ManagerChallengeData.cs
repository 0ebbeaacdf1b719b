/// <summary>
/// Singleton that holds the challenge lists, one per challenge kind plus a combined list, and
/// raises an event when a challenge is completed.
/// </summary>
public class ManagerChallengeData : Singleton<ManagerChallengeData>
{
	/// <summary>
	/// Listeners get the ID of the completed challenge.
	/// </summary>
	public System.Action<ChallengeID> ChallengeCompleted; // 0x18
	public System.Collections.Generic.List<ChallengeInfo_Trial> ChallengeTrialInfoList; // 0x20
	public System.Collections.Generic.List<ChallengeInfo_Radar> ChallengeRadarInfoList; // 0x28
	/// <summary>
	/// Holds the Destruction challenge info even though the field is named Crashable.
	/// </summary>
	public System.Collections.Generic.List<ChallengeInfo_Destruction> ChallengeCrashableInfoList; // 0x30
	/// <summary>
	/// This field has the same name as the ChallengeInfo type, so inside this class that name can
	/// mean either the type or the list.
	/// </summary>
	public System.Collections.Generic.List<ChallengeInfo> ChallengeInfo; // 0x38

	// RVA: 0x7C7D3C Offset: 0x7C7D3C VA: 0x7C7D3C
	public void CreateChallengeInfo()
	{
		ChallengeTrialInfoList = new System.Collections.Generic.List<ChallengeInfo_Trial>();
		ChallengeRadarInfoList = new System.Collections.Generic.List<ChallengeInfo_Radar>();
		ChallengeCrashableInfoList = new System.Collections.Generic.List<ChallengeInfo_Destruction>();
		ChallengeInfo = new System.Collections.Generic.List<global::ChallengeInfo>();
		foreach (Challenge challenge in ManagerData.Instance.challengeQuery.challenges)
		{
			// The legacy keys are numbered as ChallengeType.
			ChallengeType type = (ChallengeType)GetChallengeKey_Original_Enum(challenge.challengeID);
			global::ChallengeInfo info;
			switch (type)
			{
			case ChallengeType.trial:
				ChallengeInfo_Trial trial = new ChallengeInfo_Trial();
				ChallengeTrialInfoList.Add(trial);
				info = trial;
				break;
			case ChallengeType.radar:
				ChallengeInfo_Radar radar = new ChallengeInfo_Radar();
				ChallengeRadarInfoList.Add(radar);
				info = radar;
				break;
			case ChallengeType.destruction:
				ChallengeInfo_Destruction destruction = new ChallengeInfo_Destruction();
				ChallengeCrashableInfoList.Add(destruction);
				info = destruction;
				break;
			default:
				continue;
			}
			info.challengeType = type;
			info.challengeID = challenge.challengeID;
			info.GetChallenge();
			info.GetSavedGame();
			ChallengeInfo.Add(info);
		}
	}

	// RVA: 0x7C7F30 Offset: 0x7C7F30 VA: 0x7C7F30 Slot: 4
	public override void Awake()
	{
		base.Awake();
		CreateChallengeInfo();
	}

	// RVA: 0x7C804C Offset: 0x7C804C VA: 0x7C804C
	private void Start()
	{
		ManagerSaveGame.GameLoaded += OnGameLoaded;
	}

	private void OnDestroy()
	{
		ManagerSaveGame.GameLoaded -= OnGameLoaded;
	}

	/// <summary>
	/// A game loaded later (the cloud game taken) brings its own records.
	/// </summary>
	private void OnGameLoaded()
	{
		foreach (global::ChallengeInfo info in ChallengeInfo)
		{
			info.GetSavedGame();
		}
	}

	// RVA: 0x7C8224 Offset: 0x7C8224 VA: 0x7C8224
	private void OnSocialLogged() { }

	// RVA: 0x7C7E68 Offset: 0x7C7E68 VA: 0x7C7E68
	public ChallengeInfo[] GetChallengeListByType(ChallengeType type)
	{
		switch (type)
		{
		case ChallengeType.trial:
			return ChallengeTrialInfoList.ToArray();
		case ChallengeType.radar:
			return ChallengeRadarInfoList.ToArray();
		case ChallengeType.destruction:
			return ChallengeCrashableInfoList.ToArray();
		default:
			return new global::ChallengeInfo[0];
		}
	}

	// RVA: 0x7C84E0 Offset: 0x7C84E0 VA: 0x7C84E0
	public ChallengeInfo GetChallengeByID(ChallengeID challengeID)
	{
		return ChallengeInfo.Find((global::ChallengeInfo x) => x.challengeID == challengeID);
	}

	// RVA: 0x7C419C Offset: 0x7C419C VA: 0x7C419C
	public int GetNumOfChallengesCompleted()
	{
		return ChallengeInfo.FindAll((global::ChallengeInfo x) => x.challengePersistentData.completed).Count;
	}

	// RVA: 0x7C85F0 Offset: 0x7C85F0 VA: 0x7C85F0
	public void NotifyChallengeCompleted(ChallengeID _challengeID)
	{
		ChallengeInfo_DAO record = GetChallengeByID(_challengeID).challengePersistentData;
		record.completed = true;
		record.dirty = true;
		if (ChallengeCompleted != null)
		{
			ChallengeCompleted(_challengeID);
		}
	}

	// RVA: 0x7C8664 Offset: 0x7C8664 VA: 0x7C8664
	public static string GetChallengeKey_Original_String(ChallengeID _challengeID)
	{
		return GetChallengeKey_Original_Enum(_challengeID).ToString();
	}

	// RVA: 0x7C8758 Offset: 0x7C8758 VA: 0x7C8758
	public static ManagerChallengeData.ChallangeKey_Original GetChallengeKey_Original_Enum(ChallengeID _challengeID)
	{
		switch (_challengeID)
		{
		case ChallengeID.trial_1:
		case ChallengeID.trial_2:
		case ChallengeID.trial_3:
		case ChallengeID.trial_4:
			return ChallangeKey_Original.Trial;
		case ChallengeID.radar_1:
		case ChallengeID.radar_2:
		case ChallengeID.radar_3:
		case ChallengeID.radar_4:
			return ChallangeKey_Original.Radar;
		case ChallengeID.destruction_1:
		case ChallengeID.destruction_2:
		case ChallengeID.destruction_3:
		case ChallengeID.destruction_4:
			return ChallangeKey_Original.Crashable;
		default:
			return ChallangeKey_Original.None;
		}
	}

	// RVA: 0x7C87F0 Offset: 0x7C87F0 VA: 0x7C87F0
	public static ManagerChallengeData.ChallangeSceneIndex_Original GetChallengeSceneIndex_Original_Enum(ChallengeID _challengeID)
	{
		// The scene indexes are numbered as ChallengeID.
		return (ChallangeSceneIndex_Original)(int)_challengeID;
	}

	// RVA: 0x7C8888 Offset: 0x7C8888 VA: 0x7C8888
	public static string GetChallengeSceneIndex_Original_String(ChallengeID _challengeID)
	{
		return GetChallengeSceneIndex_Original_Enum(_challengeID).ToString();
	}

	/// <summary>
	/// None is 0, so an unset value of this enum reads as None.
	/// </summary>
	public enum ChallangeKey_Original
	{
		None = 0,
		Trial = 1,
		Radar = 2,
		Crashable = 3,
	}
	/// <summary>
	/// Values do not follow declaration order. Radar is 1 to 4, Crashable is 5 to 8 and Trial is 9
	/// to 12, so _2Game_Trial_01 is 9, not 1.
	/// </summary>
	public enum ChallangeSceneIndex_Original
	{
		/// <summary>
		/// 0 is kept for "no scene", so no challenge scene uses 0.
		/// </summary>
		none = 0,
		_2Game_Trial_01 = 9,
		_2Game_Trial_02 = 10,
		_2Game_Trial_03 = 11,
		_2Game_Trial_04 = 12,
		_2Game_Radar_01 = 1,
		_2Game_Radar_02 = 2,
		_2Game_Radar_03 = 3,
		_2Game_Radar_04 = 4,
		_2Game_Crashable_01 = 5,
		_2Game_Crashable_02 = 6,
		_2Game_Crashable_03 = 7,
		_2Game_Crashable_04 = 8,
	}
}
