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
		KeyboardControls();
		UpdateMotorControls();
	}

	/// <summary>
	/// Up, down and space press the pedals as their buttons do.
	/// </summary>
	private void KeyboardControls()
	{
		if (Input.GetKeyDown(KeyCode.UpArrow)) ThrotlePressed();
		if (Input.GetKeyUp(KeyCode.UpArrow)) ThrotleReleased();
		if (Input.GetKeyDown(KeyCode.DownArrow)) BrakePressed();
		if (Input.GetKeyUp(KeyCode.DownArrow)) BrakeReleased();
		if (Input.GetKeyDown(KeyCode.Space)) HandBrakePressed();
		if (Input.GetKeyUp(KeyCode.Space)) HandBrakeReleased();
	}

	/// <summary>
	/// These public handlers can be wired to UI button events.
	/// </summary>
	public void ThrotlePressed()
	{
		throtlePressed = true;
	}

	public void ThrotleReleased()
	{
		throtlePressed = false;
	}

	public void BrakePressed()
	{
		brakePressed = true;
	}

	public void BrakeReleased()
	{
		brakePressed = false;
	}

	public void HandBrakePressed()
	{
		handBrakePressed = true;
	}

	public void HandBrakeReleased()
	{
		handBrakePressed = false;
	}

	/// <summary>
	/// A held pedal goes down to 1 at pedalSensibility a second, a released one back up to 0 at
	/// pedalGravity; the HUD gets the three values every frame.
	/// </summary>
	private void UpdateMotorControls()
	{
		float press = pedalSensibility * Time.deltaTime;
		float release = pedalGravity * Time.deltaTime;
		gasValue = throtlePressed ? Mathf.Min(gasValue + press, 1f) : LinearToZero(gasValue, release);
		brakeValue = brakePressed ? Mathf.Min(brakeValue + press, 1f) : LinearToZero(brakeValue, release);
		handBrakeValue = handBrakePressed ? Mathf.Min(handBrakeValue + press, 1f) : LinearToZero(handBrakeValue, release);
		uihud.Gas_Update(gasValue);
		uihud.Brake_Update(brakeValue);
		uihud.HandBrake_Update(handBrakeValue);
	}

	/// <summary>
	/// Moves value toward 0 by amount, without crossing it.
	/// </summary>
	private float LinearToZero(float value, float amount)
	{
		return value > 0f ? Mathf.Max(value - amount, 0f) : Mathf.Min(value + amount, 0f);
	}
}
