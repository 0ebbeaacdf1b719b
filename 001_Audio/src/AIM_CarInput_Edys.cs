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
		yield break;
	}

	public override void Steer_Update(float value)
	{
	}

	public override void Brake_Update(float value)
	{
	}

	public override void Gas_Update(float value)
	{
	}

	public override void HandBrake_Update(float value)
	{
	}

	public override void PauseVehicle(bool state)
	{
	}

	public override void RepairBehaviour()
	{
	}

	public override void ChangeCamera()
	{
	}

	public override float Get_CurrentSpeed()
	{
		return 0f;
	}

	public override int Get_CurrentGear()
	{
		return 0;
	}

	public override float Get_NormalizedRPM()
	{
		return 0f;
	}

	public override bool IsBraking()
	{
		return false;
	}

	public override bool IsReversing()
	{
		return false;
	}

	public override void ToggleABS()
	{
	}

	public override void ToggleTC()
	{
	}

	public override void ToggleESP()
	{
	}

	/// <summary>
	/// Overrides the base step that sends stored input to the vehicle.
	/// </summary>
	protected override void ApplyInput()
	{
	}

	/// <summary>
	/// Takes the position and rotation to respawn at, in world space.
	/// </summary>
	public override void RespawnAtPoint(Vector3 pos, Quaternion rot)
	{
	}

	public override void RespawnBehaviour()
	{
	}

	public override void ToggleFrontLights()
	{
	}
}
