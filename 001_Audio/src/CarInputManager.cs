using EVP;
using UnityEngine;

/// <summary>
/// Collects UI input values and passes them to the selected vehicle.
/// </summary>
public class CarInputManager : MonoBehaviour
{
	private void Update()
	{
	}

	public void SteerInput(float steerAmount)
	{
	}

	public void ThrottleInput(float throttleAmount)
	{
	}

	public void BrakeInput(float brakeAmount)
	{
	}

	public void HandBrakeInput(float handBrakeAmount)
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void OnVehicleChanged(VehicleController newVehicle)
	{
	}

	/// <summary>
	/// Applies input at the physics step, where the vehicle's physics runs.
	/// </summary>
	private void FixedUpdate()
	{
		this.ApplyInput();
	}

	private void ApplyInput()
	{
	}

	/// <summary>
	/// Vehicle that receives the input.
	/// </summary>
	private VehicleController target;

	private VehicleManager vehicleManager;

	/// <summary>
	/// Selection from the vehicle manager, kept apart from target.
	/// </summary>
	private VehicleController manager_selected_target;

	private float forwardInput;

	private float steerInput;

	private float reverseInput;

	private float handbrakeInput;

	private bool m_doReset;
}
