using System;
using UnityEngine;

/// <summary>
/// Base data for every challenge type; subclasses add nothing, so serialized fields are shared by
/// all.
/// </summary>
[Serializable]
public class ChallengeInfo
{
	/// <summary>
	/// Takes the challenge's record from the save game, or a new one (with the older-format
	/// record's values when its file is there) that is added to the save game.
	/// </summary>
	public void GetSavedGame()
	{
		challengePersistentData = ManagerSaveGame.Instance.persistent_ChallengeInfo.Find((Data_Persistent x) => x.GetID() == (int)challengeID) as ChallengeInfo_DAO;
		if (challengePersistentData == null)
		{
			challengePersistentData = new ChallengeInfo_DAO { challengeID = challengeID };
			ChallengeInfo_Persistent legacy = new ChallengeInfo_Persistent(challengeID);
			if (legacy.GetDataFromFile())
			{
				LoadUnity4SavedData(ref legacy);
			}
			SetDirty_LoadFromUnity4();
		}
	}

	private void LoadUnity4SavedData(ref ChallengeInfo_Persistent data_Persistent)
	{
		challengePersistentData.completed = data_Persistent.challengeInfoDAO.completed;
		challengePersistentData.score = data_Persistent.challengeInfoDAO.score;
	}

	private void SetDirty_LoadFromUnity4()
	{
		challengePersistentData.dirty = true;
		ManagerSaveGame.Instance.Add_PersitentData(challengePersistentData);
	}

	/// <summary>
	/// The challenge's row of the economy data.
	/// </summary>
	public void GetChallenge()
	{
		challenge = ManagerData.Instance.challengeQuery.GetChallenge(challengeID);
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

	/// <summary>
	/// The entry points of the challenge, by level; null when it has none.
	/// </summary>
	public ChallengeEntryPointTrigger[] ChallengeEntryPointTriggers;
}
