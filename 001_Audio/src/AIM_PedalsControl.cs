using UnityEngine;

/// <summary>
/// Turns the touch pedal buttons and keyboard keys into gas, brake and handbrake values.
/// </summary>
public class AIM_PedalsControl : MonoBehaviour
{
	public UIHUD uihud;

	/// <summary>
	/// pedalSensibility and pedalGravity are Inspector tuning values for the pedals.
	/// </summary>
	public float pedalSensibility;

	public float pedalGravity;

	public bool throtlePressed;

	public bool brakePressed;

	public bool handBrakePressed;

	private float gasValue;

	private float brakeValue;

	private float handBrakeValue;

	private void Update()
	{
	}

	private void KeyboardControls()
	{
	}

	/// <summary>
	/// These public handlers can be wired to UI button events.
	/// </summary>
	public void ThrotlePressed()
	{
	}

	public void ThrotleReleased()
	{
	}

	public void BrakePressed()
	{
	}

	public void BrakeReleased()
	{
	}

	public void HandBrakePressed()
	{
	}

	public void HandBrakeReleased()
	{
	}

	private void UpdateMotorControls()
	{
	}

	private float LinearToZero(float value, float amount)
	{
		return 0f;
	}
}
