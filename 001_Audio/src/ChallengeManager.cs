using System;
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
	/// Raises challengeStart for the current challenge.
	/// </summary>
	public void StartChallenge()
	{
		if (challengeStateChanged != null)
		{
			challengeStateChanged(CurrentChallenge.challengeID, ChallengeState.challengeStart);
		}
	}
}
