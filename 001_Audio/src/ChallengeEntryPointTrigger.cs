using UnityEngine;

/// <summary>
/// Where a challenge is entered in a level, with how the overlay labels its radar there.
/// </summary>
public class ChallengeEntryPointTrigger : MonoBehaviour
{
	public Scenes level;

	/// <summary>
	/// When set, the overlay keeps its speed label instead of the default unit.
	/// </summary>
	public bool ignoreSpeedKmH;

	/// <summary>
	/// Radar name shown by the overlay; empty shows the default radar text.
	/// </summary>
	public string uiFixedRadarLabel;

	public ChallengeID forchallengeID;

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			ChallengeManager.tryShowOnInsideChallengeEntryPoint?.Invoke(this);
		}
	}
}
