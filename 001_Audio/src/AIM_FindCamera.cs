using UnityEngine;

/// <summary>
/// Scene-wide singleton that gives access to one cached camera.
/// </summary>
public class AIM_FindCamera : SceneSingleton<AIM_FindCamera>
{
	private Camera aimCam;

	private void Start()
	{
	}

	public void ToggleCam(bool state)
	{
	}

	public Camera GetCamera()
	{
		return null;
	}
}
