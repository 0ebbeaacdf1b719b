using UnityEngine;

/// <summary>
/// The screen's width-to-height ratio, and the share of it the main camera's view takes.
/// </summary>
public class ManagerTargetRatio : Singleton<ManagerTargetRatio>
{
	public static ManagerTargetRatio GetInstance()
	{
		return instance;
	}

	public float GetScreenRatio()
	{
		return (float)Screen.width / Screen.height;
	}

	/// <summary>
	/// The camera's aspect over the screen's: 1 when the camera fills the screen.
	/// </summary>
	public float GetCameraAspectRatio()
	{
		Camera camera = Camera.main;
		return camera != null ? camera.aspect / GetScreenRatio() : 1f;
	}
}
