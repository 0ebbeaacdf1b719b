using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200008F RID: 143
[Token(Token = "0x200008F")]
public class AIM_EdysAdjustmentsv2Suspensions : MonoBehaviour
{
	// Token: 0x04000476 RID: 1142
	[Token(Token = "0x4000476")]
	[FieldOffset(Offset = "0x18")]
	public EVP.VehicleController vehicleController;

	// Token: 0x04000477 RID: 1143
	[Token(Token = "0x4000477")]
	[FieldOffset(Offset = "0x20")]
	public float lerpMultiplierSpeedUp;

	// Token: 0x04000478 RID: 1144
	[Token(Token = "0x4000478")]
	[FieldOffset(Offset = "0x24")]
	public float lerpMultiplierNoSpeedUp;

	// Token: 0x04000479 RID: 1145
	[Token(Token = "0x4000479")]
	[FieldOffset(Offset = "0x28")]
	[Header("Drifting Modifications:")]
	public float tireFrictionSpeedUp;

	// Token: 0x0400047A RID: 1146
	[Header("Normal Settings:")]
	[Token(Token = "0x400047A")]
	[FieldOffset(Offset = "0x2C")]
	public float tireFrictionNoSpeedUp;

	// Token: 0x0400047B RID: 1147
	[Token(Token = "0x400047B")]
	[FieldOffset(Offset = "0x30")]
	private float steerInput;

	// Token: 0x060003CE RID: 974
	[Token(Token = "0x60003CE")]
	[Address(RVA = "0x7E11B0", Offset = "0x7E11B0", VA = "0x7E11B0")]
	private void Start()
	{
		if (vehicleController == null)
		{
			vehicleController = GetComponent<EVP.VehicleController>();
		}
	}

	// Token: 0x060003CF RID: 975
	[Token(Token = "0x60003CF")]
	[Address(RVA = "0x7E1240", Offset = "0x7E1240", VA = "0x7E1240")]
	private void FixedUpdate()
	{
		// Only the tire friction follows the throttle here.
		bool speedUp = vehicleController.throttleInput > 0f;
		float t = (speedUp ? lerpMultiplierSpeedUp : lerpMultiplierNoSpeedUp) * Time.deltaTime;
		vehicleController.rearWheelsTireFriction = Mathf.Lerp(vehicleController.rearWheelsTireFriction, speedUp ? tireFrictionSpeedUp : tireFrictionNoSpeedUp, t);
	}
}
