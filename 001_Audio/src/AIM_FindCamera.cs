using UnityEngine;

/// <summary>
/// Scene-wide singleton that gives access to one cached camera.
/// </summary>
public class AIM_FindCamera : SceneSingleton<AIM_FindCamera>
{
	private Camera aimCam;

	private void Start()
	{
		GetCamera();
	}

	public void ToggleCam(bool state)
	{
		GetCamera().enabled = state;
	}

	/// <summary>
	/// The camera on this object or below it, found once.
	/// </summary>
	public Camera GetCamera()
	{
		if (aimCam == null)
		{
			aimCam = GetComponentInChildren<Camera>(true);
		}
		return aimCam;
	}
}
