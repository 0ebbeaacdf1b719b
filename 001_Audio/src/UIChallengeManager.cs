using UnityEngine;

/// <summary>
/// The challenge entry of the pause screen.
/// </summary>
public class UIChallengeManager : Singleton<UIChallengeManager>
{
	public GameObject buttonChallenge;

	public void ShowButtonChallenge()
	{
		buttonChallenge.SetActive(true);
	}
}
