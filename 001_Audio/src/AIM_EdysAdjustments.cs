using System;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200008E RID: 142
[Token(Token = "0x200008E")]
public class AIM_EdysAdjustments : MonoBehaviour
{
	// Token: 0x0400045C RID: 1116
	[Token(Token = "0x400045C")]
	[FieldOffset(Offset = "0x18")]
	public EVP.VehicleController vehicleController;

	// Token: 0x0400045D RID: 1117
	[Header("Speed Controller:")]
	[Token(Token = "0x400045D")]
	[FieldOffset(Offset = "0x20")]
	public float maxSpeed;

	// Token: 0x0400045E RID: 1118
	[Header("Handling Bias Controller:")]
	[Token(Token = "0x400045E")]
	[FieldOffset(Offset = "0x24")]
	public bool handlingBiasEnable;

	// Token: 0x0400045F RID: 1119
	[Range(0f, 1f)]
	[Token(Token = "0x400045F")]
	[FieldOffset(Offset = "0x28")]
	public float handlingBiasByAccelInput;

	// Token: 0x04000460 RID: 1120
	[Token(Token = "0x4000460")]
	[FieldOffset(Offset = "0x2C")]
	public float tireFrictionBalanceWhileAccel;

	// Token: 0x04000461 RID: 1121
	[Header("Drifting Modifications:")]
	[Token(Token = "0x4000461")]
	[FieldOffset(Offset = "0x30")]
	public float timeBeforeDrifting;

	// Token: 0x04000462 RID: 1122
	[Token(Token = "0x4000462")]
	[FieldOffset(Offset = "0x34")]
	public float tireFrictionBalanceBeforeDrfit;

	// Token: 0x04000463 RID: 1123
	[Token(Token = "0x4000463")]
	[FieldOffset(Offset = "0x38")]
	public float tireFrictionBalanceWhileDrift;

	// Token: 0x04000464 RID: 1124
	[Token(Token = "0x4000464")]
	[FieldOffset(Offset = "0x3C")]
	public float handlingBiasBeforeDrift;

	// Token: 0x04000465 RID: 1125
	[Token(Token = "0x4000465")]
	[FieldOffset(Offset = "0x40")]
	public float handlingBiasFinalDfrift;

	// Token: 0x04000466 RID: 1126
	[Token(Token = "0x4000466")]
	[FieldOffset(Offset = "0x44")]
	public float timeMultiplierFromAccelToDrift;

	// Token: 0x04000467 RID: 1127
	[Header("Roll Controller:")]
	[Token(Token = "0x4000467")]
	[FieldOffset(Offset = "0x48")]
	public bool rollEnable;

	// Token: 0x04000468 RID: 1128
	[Range(0f, 1f)]
	[Token(Token = "0x4000468")]
	[FieldOffset(Offset = "0x4C")]
	public float minRollValue;

	// Token: 0x04000469 RID: 1129
	[Header("Drive Force Controller:")]
	[Token(Token = "0x4000469")]
	[FieldOffset(Offset = "0x50")]
	public bool driveForceEnable;

	// Token: 0x0400046A RID: 1130
	[Range(0f, 1f)]
	[Token(Token = "0x400046A")]
	[FieldOffset(Offset = "0x54")]
	public float driveForceMultiplierBySteer;

	// Token: 0x0400046B RID: 1131
	[Header("Tire Friction Controller:")]
	[Token(Token = "0x400046B")]
	[FieldOffset(Offset = "0x58")]
	public bool tireFriectionEnable;

	// Token: 0x0400046C RID: 1132
	[Range(0f, 1f)]
	[Token(Token = "0x400046C")]
	[FieldOffset(Offset = "0x5C")]
	public float tireFrictionMultiplierBySteer;

	// Token: 0x0400046D RID: 1133
	[Token(Token = "0x400046D")]
	[FieldOffset(Offset = "0x60")]
	public float tireFrictionSpeed;

	// Token: 0x0400046E RID: 1134
	[Token(Token = "0x400046E")]
	[FieldOffset(Offset = "0x64")]
	private float _originalHandlingBiasValue;

	// Token: 0x0400046F RID: 1135
	[Token(Token = "0x400046F")]
	[FieldOffset(Offset = "0x68")]
	private float handlingBiasValueChanger;

	// Token: 0x04000470 RID: 1136
	[Token(Token = "0x4000470")]
	[FieldOffset(Offset = "0x6C")]
	private float _originalAntiRollValue;

	// Token: 0x04000471 RID: 1137
	[Token(Token = "0x4000471")]
	[FieldOffset(Offset = "0x70")]
	private float antiRollChanger;

	// Token: 0x04000472 RID: 1138
	[Token(Token = "0x4000472")]
	[FieldOffset(Offset = "0x74")]
	private float _originalMotorDriveForce;

	// Token: 0x04000473 RID: 1139
	[Token(Token = "0x4000473")]
	[FieldOffset(Offset = "0x78")]
	private float _originalTireFriction;

	// Token: 0x04000474 RID: 1140
	[Token(Token = "0x4000474")]
	[FieldOffset(Offset = "0x7C")]
	private float driftTime;

	// Token: 0x04000475 RID: 1141
	[Token(Token = "0x4000475")]
	[FieldOffset(Offset = "0x80")]
	private float normalSpeed;

	// Token: 0x060003CA RID: 970
	[Token(Token = "0x60003CA")]
	[Address(RVA = "0x7E07E0", Offset = "0x7E07E0", VA = "0x7E07E0")]
	private void Start()
	{
		if (vehicleController == null)
		{
			vehicleController = GetComponent<EVP.VehicleController>();
		}
		_originalHandlingBiasValue = vehicleController.handlingBias;
		_originalAntiRollValue = vehicleController.antiRoll;
		_originalMotorDriveForce = vehicleController.maxDriveForce;
		_originalTireFriction = vehicleController.rearWheelsTireFriction;
		normalSpeed = vehicleController.topSpeed;
	}

	// Token: 0x060003CB RID: 971
	[Token(Token = "0x60003CB")]
	[Address(RVA = "0x7E08E4", Offset = "0x7E08E4", VA = "0x7E08E4")]
	private void FixedUpdate()
	{
		float steer = Mathf.Abs(vehicleController.steerInput);
		float accel = Mathf.Clamp01(vehicleController.throttleInput);
		vehicleController.topSpeed = Mathf.Min(normalSpeed, maxSpeed);
		if (handlingBiasEnable)
		{
			handlingBiasValueChanger = (handlingBiasByAccelInput - _originalHandlingBiasValue) * accel;
			vehicleController.handlingBias = _originalHandlingBiasValue + handlingBiasValueChanger;
			if (accel > 0f)
			{
				vehicleController.rearToFrontTireFriction = tireFrictionBalanceWhileAccel;
			}
		}
		DriftingModifier();
		// Steering eases the anti-roll (down to minRollValue of it), the drive force and the tire friction.
		if (rollEnable)
		{
			antiRollChanger = Mathf.Lerp(1f, minRollValue, steer);
			vehicleController.antiRoll = _originalAntiRollValue * antiRollChanger;
		}
		if (driveForceEnable)
		{
			vehicleController.maxDriveForce = _originalMotorDriveForce * (1f - driveForceMultiplierBySteer * steer);
		}
		if (tireFriectionEnable)
		{
			vehicleController.rearWheelsTireFriction = Mathf.Lerp(vehicleController.rearWheelsTireFriction, _originalTireFriction * (1f - tireFrictionMultiplierBySteer * steer), tireFrictionSpeed * Time.deltaTime);
		}
	}

	// Token: 0x060003CC RID: 972
	[Token(Token = "0x60003CC")]
	[Address(RVA = "0x7E0C04", Offset = "0x7E0C04", VA = "0x7E0C04")]
	private void DriftingModifier()
	{
		// Turning under throttle (or on the handbrake) for timeBeforeDrifting seconds starts a drift,
		// which moves the balance and bias from their before-drift values to the drift ones.
		if (vehicleController.handbrakeInput > 0f || (vehicleController.throttleInput > 0f && Mathf.Abs(vehicleController.steerInput) > 0.5f))
		{
			driftTime += Time.deltaTime;
		}
		else
		{
			driftTime = 0f;
		}
		if (driftTime > timeBeforeDrifting)
		{
			float t = (driftTime - timeBeforeDrifting) * timeMultiplierFromAccelToDrift;
			vehicleController.rearToFrontTireFriction = Mathf.Lerp(tireFrictionBalanceBeforeDrfit, tireFrictionBalanceWhileDrift, t);
			vehicleController.handlingBias = Mathf.Lerp(handlingBiasBeforeDrift, handlingBiasFinalDfrift, t);
		}
	}
}
