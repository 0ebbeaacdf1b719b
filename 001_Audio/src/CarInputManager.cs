/*
 * Stores steering, throttle, brake and handbrake values set by calls, and applies them in each
 * FixedUpdate to the vehicle that VehicleManager reports as current. The brake value becomes
 * reverse throttle when the car is nearly stopped or rolling backwards.
 */
using EVP;
using UnityEngine;

public class CarInputManager : MonoBehaviour
{
	private void Update()
	{
	}

	public void SteerInput(float steerAmount)
	{
		steerInput = steerAmount;
	}

	public void ThrottleInput(float throttleAmount)
	{
		forwardInput = throttleAmount;
	}

	public void BrakeInput(float brakeAmount)
	{
		reverseInput = brakeAmount;
	}

	public void HandBrakeInput(float handBrakeAmount)
	{
		handbrakeInput = handBrakeAmount;
	}

	private void OnEnable()
	{
		vehicleManager = FindObjectOfType<VehicleManager>();
		if (vehicleManager != null)
		{
			vehicleManager.onVehicleChanged += OnVehicleChanged;
			// Applies the vehicle that is current now, so there is a target even if no change
			// event follows.
			OnVehicleChanged(vehicleManager.currentVehicle);
		}
	}

	private void OnDisable()
	{
		if (vehicleManager != null)
		{
			vehicleManager.onVehicleChanged -= OnVehicleChanged;
		}
	}

	private void OnVehicleChanged(VehicleController newVehicle)
	{
		manager_selected_target = newVehicle;
		target = newVehicle;
	}

	private void FixedUpdate()
	{
		this.ApplyInput();
	}

	private void ApplyInput()
	{
		// With no target, the stored inputs are kept and applied once a vehicle arrives.
		if (target == null)
		{
			return;
		}
		// The brake pedal reverses a vehicle that is stopped or already going backwards.
		Rigidbody body = target.GetComponent<Rigidbody>();
		// The car counts as stopped below 1 unit per second of forward speed. With brake 0.8 and
		// throttle 0 at 0.5 forward: throttle -0.8 and brake 0. At 5 forward: throttle 0 and brake
		// 0.8.
		bool reverse = reverseInput > 0f && forwardInput <= 0f && Vector3.Dot(body.velocity, body.transform.forward) < 1f;
		target.steerInput = steerInput;
		target.throttleInput = reverse ? -reverseInput : forwardInput;
		target.brakeInput = reverse ? 0f : reverseInput;
		target.handbrakeInput = handbrakeInput;
	}

	private VehicleController target;

	private VehicleManager vehicleManager;

	private VehicleController manager_selected_target;

	private float forwardInput;

	private float steerInput;

	private float reverseInput;

	private float handbrakeInput;

	private bool m_doReset;
}
