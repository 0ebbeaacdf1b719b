using UnityEngine;

/// <summary>
/// Keeps the ghost car of the sync scenes in step with the scene loads; reinit restarts its clock.
/// </summary>
public class SyncSceneController : Singleton<SyncSceneController>
{
	public float ghostStartTime;

	public void ReinitGhostController()
	{
		ghostStartTime = Time.time;
	}
}
