using UnityEngine;

/// <summary>
/// Watches the crashables of a challenge while it runs.
/// </summary>
public class CrashableInGameManager : MonoBehaviour
{
	/// <summary>
	/// How many crashables the challenge has, as the scene sets it.
	/// </summary>
	public int totalCrashables;

	public bool monitoring { get; private set; }

	public string totalCrashablesString
	{
		get { return totalCrashables.ToString(); }
	}

	public void StartMonitorCrashInChallenge()
	{
		monitoring = true;
	}

	public void StopMonitorCrashInChallenge()
	{
		monitoring = false;
	}
}
