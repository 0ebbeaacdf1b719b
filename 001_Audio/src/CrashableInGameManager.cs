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

	/// <summary>
	/// How many of the challenge's crashables were crashed while monitored.
	/// </summary>
	public int totalCrashed { get; private set; }

	public bool monitoring { get; private set; }

	public string totalCrashablesString
	{
		get { return totalCrashables.ToString(); }
	}

	protected virtual void OnEnable()
	{
		AIM_CrashableObject_ConnectedParent.CrashableTriggered += OnCrashableTriggered;
	}

	protected virtual void OnDisable()
	{
		AIM_CrashableObject_ConnectedParent.CrashableTriggered -= OnCrashableTriggered;
	}

	/// <summary>
	/// A crashable under the challenge's destructibles counts once: the first hit marks it
	/// crashed.
	/// </summary>
	private void OnCrashableTriggered(AIM_CrashableObject_ConnectedParent crashable)
	{
		if (monitoring && crashable != null && !crashable.Crashed && crashable.transform.IsChildOf(Destructible.DestructibleParent))
		{
			crashable.SetCrashed();
			totalCrashed++;
		}
	}

	public void StartMonitorCrashInChallenge()
	{
		totalCrashed = 0;
		monitoring = true;
	}

	public void StopMonitorCrashInChallenge()
	{
		monitoring = false;
	}
}
