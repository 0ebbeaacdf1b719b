using System;
using UnityEngine;

/// <summary>
/// Tilt steering, with the device tilt scaled by accelerometerFactor.
/// </summary>
public class AIM_SteerControl_Accelerometer : AIM_SteerControl
{
	public float accelerometerFactor;

	/// <summary>
	/// Public so that other components can read the current steering value.
	/// </summary>
	public float steerValue;

	/// <summary>
	/// The tilt control of the scene; listeners of AccelerometerChanged get each new steer value.
	/// </summary>
	public static AIM_SteerControl_Accelerometer Instance { get; private set; }

	public Action<float> AccelerometerChanged;

	private void Awake()
	{
		Instance = this;
	}

	private void Update()
	{
		UpdateAccelerometerControl();
	}

	/// <summary>
	/// Tilting the device sideways steers, scaled by accelerometerFactor and kept in [-1, 1].
	/// </summary>
	private void UpdateAccelerometerControl()
	{
		steerValue = Mathf.Clamp(Input.acceleration.x * accelerometerFactor, -1f, 1f);
		AccelerometerChanged?.Invoke(steerValue);
		SendSteer(steerValue);
	}
}
