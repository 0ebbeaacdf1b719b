using System;
using UnityEngine;

/// <summary>
/// Base data for every challenge type; subclasses add nothing, so serialized fields are shared by
/// all.
/// </summary>
[Serializable]
public class ChallengeInfo
{
	public void GetSavedGame()
	{
	}

	private void LoadUnity4SavedData(ref ChallengeInfo_Persistent data_Persistent)
	{
	}

	private void SetDirty_LoadFromUnity4()
	{
	}

	public void GetChallenge()
	{
	}

	public void InitializeEvents()
	{
	}

	public ChallengeType challengeType;

	public ChallengeID challengeID;

	/// <summary>
	/// Placeholder key, expected to be replaced per challenge in serialized data.
	/// </summary>
	public string challengeNameKey = "challenge_nameKey";

	public Challenge challenge;

	public ChallengeInfo_DAO challengePersistentData;
}
