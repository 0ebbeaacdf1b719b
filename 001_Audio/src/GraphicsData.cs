using System;

/// <summary>
/// Skybox brightness for each phase of the HD day/night cycle.
/// </summary>
[Serializable]
public class GraphicsData
{
	public float skyboxLighten;

	public float skyboxLightenNoon;

	public float skyboxLightenNight;
}
