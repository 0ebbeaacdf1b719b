using System.Collections;
using JALVILIO;
using EVP;
using UnityEngine;

/// <summary>
/// Input layer that passes values to AIM_VehicleControllerCustom, with audio and damage handled by
/// their own components.
/// </summary>
public class AIM_CarInput_Edys : AIM_CarInput
{
	/// <summary>
	/// These references are set in the Inspector.
	/// </summary>
	public AIM_VehicleControllerCustom vehicleController;

	public VehicleAudio vehicleAudio;

	public JALVILIO_VehicleDamage vehicleDamage;

	private bool firstGas;

	private float lastDrag;

	/// <summary>
	/// Kept in a field so that one instance can be reused across yields.
	/// </summary>
	private WaitForFixedUpdate waitFixedUpdate;

	private float currentrpm;

	private float maxrpm;

	private float idlerpm;

	private float changeGearRPM;

	/// <summary>
	/// Start is a coroutine, so Unity may run its setup over several frames.
	/// </summary>
	private IEnumerator Start()
	{
		// The engine model: idle revs at rest, a shift up at changeGearRPM, the limiter at maxrpm.
		idlerpm = 800f;
		changeGearRPM = 6000f;
		maxrpm = 7000f;
		currentrpm = idlerpm;
		waitFixedUpdate = new WaitForFixedUpdate();
		// The controller keeps its stock values in its own Start, before the saved aids change them.
		yield return waitFixedUpdate;
		PlayerInfo_DAO profile = ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData;
		ABS = profile.absMode != DrivingAssistsMode.off;
		TC = profile.tcMode != DrivingAssistsMode.off;
		ESP = profile.espMode != DrivingAssistsMode.off;
		vehicleController.Set_ABS(ABS);
		vehicleController.Set_TractionControl(TC);
		vehicleController.Set_ESP(ESP);
	}

	public override void Steer_Update(float value)
	{
		base.Steer_Update(value);
	}

	public override void Brake_Update(float value)
	{
		base.Brake_Update(value);
	}

	public override void Gas_Update(float value)
	{
		base.Gas_Update(value);
	}

	public override void HandBrake_Update(float value)
	{
		base.HandBrake_Update(value);
	}

	/// <summary>
	/// A paused car holds still, with its drag kept for when it goes on.
	/// </summary>
	public override void PauseVehicle(bool state)
	{
		base.PauseVehicle(state);
		Rigidbody body = vehicleController.GetComponent<Rigidbody>();
		if (state)
		{
			lastDrag = body.drag;
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
			body.isKinematic = true;
		}
		else
		{
			body.isKinematic = false;
			body.drag = lastDrag;
		}
	}

	public override void RepairBehaviour()
	{
		vehicleDamage.Repair();
	}

	public override void ChangeCamera()
	{
		base.ChangeCamera();
	}

	public override float Get_CurrentSpeed()
	{
		return vehicleController.speed;
	}

	/// <summary>
	/// -1 reversing, 0 at rest, else the gear of five even gears up to topSpeed.
	/// </summary>
	public override int Get_CurrentGear()
	{
		if (IsReversing())
		{
			return -1;
		}
		if (vehicleController.speed < STOPPED_SPEED)
		{
			return 0;
		}
		return Mathf.Clamp(Mathf.FloorToInt(vehicleController.speed / (vehicleController.topSpeed / GEARS)) + 1, 1, GEARS);
	}

	public override float Get_NormalizedRPM()
	{
		return currentrpm / maxrpm;
	}

	public override bool IsBraking()
	{
		return vehicleController.brakesApplied;
	}

	public override bool IsReversing()
	{
		return vehicleController.throttleInput < 0f;
	}

	public override void ToggleABS()
	{
		base.ToggleABS();
		vehicleController.Set_ABS(ABS);
	}

	public override void ToggleTC()
	{
		base.ToggleTC();
		vehicleController.Set_TractionControl(TC);
	}

	public override void ToggleESP()
	{
		base.ToggleESP();
		vehicleController.Set_ESP(ESP);
	}

	/// <summary>
	/// Overrides the base step that sends stored input to the vehicle.
	/// </summary>
	protected override void ApplyInput()
	{
		if (!isActive)
		{
			vehicleController.steerInput = vehicleController.throttleInput = vehicleController.brakeInput = vehicleController.handbrakeInput = 0f;
			return;
		}
		// The brake pedal reverses a car that is stopped or already going backwards.
		Rigidbody body = vehicleController.GetComponent<Rigidbody>();
		bool reverse = reverseInput > 0f && forwardInput <= 0f && Vector3.Dot(body.velocity, body.transform.forward) < STOPPED_SPEED;
		vehicleController.steerInput = steerInput;
		vehicleController.throttleInput = reverse ? -reverseInput : forwardInput;
		vehicleController.brakeInput = reverse ? 0f : reverseInput;
		vehicleController.handbrakeInput = handBrakeInput;
		// Revs climb from idle to the shift point through each gear, past it only in the top one.
		int gear = Mathf.Max(Get_CurrentGear(), 1);
		float gearSpeed = vehicleController.topSpeed / GEARS;
		currentrpm = Mathf.Clamp(idlerpm + (changeGearRPM - idlerpm) * (vehicleController.speed - (gear - 1) * gearSpeed) / gearSpeed, idlerpm, maxrpm);
	}

	/// <summary>
	/// Takes the position and rotation to respawn at, in world space.
	/// </summary>
	public override void RespawnAtPoint(Vector3 pos, Quaternion rot)
	{
		base.RespawnAtPoint(pos, rot);
	}

	public override void RespawnBehaviour()
	{
		base.RespawnBehaviour();
	}

	public override void ToggleFrontLights()
	{
		base.ToggleFrontLights();
	}

	private const float STOPPED_SPEED = 1f;

	private const int GEARS = 5;
}
