using UnityEngine;

/// <summary>
/// Tilt steering, with the device tilt scaled by accelerometerFactor.
/// </summary>
public class AIM_SteerControl_Accelerometer : AIM_SteerControl
{
	public UIHUD uihud;

	public float accelerometerFactor;

	/// <summary>
	/// Public so that other components can read the current steering value.
	/// </summary>
	public float steerValue;

	private void Update()
	{
	}

	private void UpdateAccelerometerControl()
	{
	}
}
