using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene runner of the challenge being played: holds it and tells listeners when its state
/// changes.
/// </summary>
public class ChallengeManager : SceneSingleton<ChallengeManager>
{
	/// <summary>
	/// Static, so listeners can subscribe before the scene's runner exists.
	/// </summary>
	public static Action<ChallengeID, ChallengeState> challengeStateChanged;

	/// <summary>
	/// Raised with the entry point the player has driven into.
	/// </summary>
	public static Action<ChallengeEntryPointTrigger> tryShowOnInsideChallengeEntryPoint;

	public ChallengeInfo CurrentChallenge;

	/// <summary>
	/// Roots of the scene's destructibles, one for each destruction challenge.
	/// </summary>
	public Transform[] DestructiblesParent;

	private void OnEnable()
	{
		tryShowOnInsideChallengeEntryPoint += OnInsideChallengeEntryPoint;
	}

	private void OnDisable()
	{
		tryShowOnInsideChallengeEntryPoint -= OnInsideChallengeEntryPoint;
	}

	/// <summary>
	/// The entry point's challenge becomes the current one and its briefing is shown.
	/// </summary>
	private void OnInsideChallengeEntryPoint(ChallengeEntryPointTrigger entryPoint)
	{
		CurrentChallenge = ManagerChallengeData.Instance.GetChallengeByID(entryPoint.forchallengeID);
		(ScreenHandler.instance as GameScreenHandler).preChallenge.Show();
	}

	/// <summary>
	/// Raises challengeStart for the current challenge; a destruction challenge stands its
	/// crashables again and ends when its timer runs out.
	/// </summary>
	public void StartChallenge()
	{
		if (challengeStateChanged != null)
		{
			challengeStateChanged(CurrentChallenge.challengeID, ChallengeState.challengeStart);
		}
		if (CurrentChallenge.challengeType == ChallengeType.destruction)
		{
			foreach (AIM_CrashableObject_ConnectedParent crashable in Destructible.DestructibleParent.GetComponentsInChildren<AIM_CrashableObject_ConnectedParent>())
			{
				crashable.ResetCrashed();
			}
			Invoke("EndChallenge", CurrentChallenge.challenge.timer);
		}
	}

	/// <summary>
	/// Shows the results of the current challenge with what its in-game manager measured, raises
	/// challengeCompleted or challengeLost as the results decide, and records a first completion.
	/// </summary>
	public void EndChallenge()
	{
		UIPostChallenge results = (ScreenHandler.instance as GameScreenHandler).postChallenge;
		bool alreadyCompleted = CurrentChallenge.challengePersistentData.completed;
		bool completed;
		results.Show();
		switch (CurrentChallenge.challengeType)
		{
		case ChallengeType.trial:
			completed = results.ShowTrialResult(FindObjectOfType<TrialInGameManager>().chronometer.GetElapsedTime(), alreadyCompleted);
			break;
		case ChallengeType.destruction:
			int totalCrashed = FindObjectOfType<CrashableInGameManager>().totalCrashed;
			completed = totalCrashed >= CurrentChallenge.challenge.target;
			results.ShowCrashableResult(totalCrashed, CurrentChallenge.challenge.target, completed, alreadyCompleted);
			break;
		default:
			List<float> speeds = FindObjectOfType<RadarInGameManager>().speeds;
			completed = results.ShowRadarResult(speeds.Sum(), speeds.ToArray());
			break;
		}
		if (challengeStateChanged != null)
		{
			challengeStateChanged(CurrentChallenge.challengeID, completed ? ChallengeState.challengeCompleted : ChallengeState.challengeLost);
		}
		if (completed && !alreadyCompleted)
		{
			ManagerChallengeData.Instance.NotifyChallengeCompleted(CurrentChallenge.challengeID);
		}
	}
}
