using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200008C RID: 140
[Token(Token = "0x200008C")]
public class AIM_EdysAdjustmentsv2 : MonoBehaviour
{
	// Token: 0x0400044E RID: 1102
	[Token(Token = "0x400044E")]
	[FieldOffset(Offset = "0x18")]
	public EVP.VehicleController vehicleController;

	// Token: 0x0400044F RID: 1103
	[Token(Token = "0x400044F")]
	[FieldOffset(Offset = "0x20")]
	public float lerpMultiplierSpeedUp;

	// Token: 0x04000450 RID: 1104
	[Token(Token = "0x4000450")]
	[FieldOffset(Offset = "0x24")]
	public float lerpMultiplierNoSpeedUp;

	// Token: 0x04000451 RID: 1105
	[Header("Drifting Modifications:")]
	[Token(Token = "0x4000451")]
	[FieldOffset(Offset = "0x28")]
	public float tireFrictionSpeedUp;

	// Token: 0x04000452 RID: 1106
	[Token(Token = "0x4000452")]
	[FieldOffset(Offset = "0x2C")]
	public float handlingBiasSpeedUp;

	// Token: 0x04000453 RID: 1107
	[Token(Token = "0x4000453")]
	[FieldOffset(Offset = "0x30")]
	public float frictionBalanceSpeedUp;

	// Token: 0x04000454 RID: 1108
	[Header("Normal Settings:")]
	[Token(Token = "0x4000454")]
	[FieldOffset(Offset = "0x34")]
	public float tireFrictionNoSpeedUp;

	// Token: 0x04000455 RID: 1109
	[Token(Token = "0x4000455")]
	[FieldOffset(Offset = "0x38")]
	public float handlingBiasNoSpeedUp;

	// Token: 0x04000456 RID: 1110
	[Token(Token = "0x4000456")]
	[FieldOffset(Offset = "0x3C")]
	public float frictionBalanceNoSpeedUp;

	// Token: 0x060003C2 RID: 962
	[Token(Token = "0x60003C2")]
	[Address(RVA = "0x7E0EBC", Offset = "0x7E0EBC", VA = "0x7E0EBC")]
	private void Start()
	{
		if (vehicleController == null)
		{
			vehicleController = GetComponent<EVP.VehicleController>();
		}
	}

	// Token: 0x060003C3 RID: 963
	[Token(Token = "0x60003C3")]
	[Address(RVA = "0x7E0F4C", Offset = "0x7E0F4C", VA = "0x7E0F4C")]
	private void FixedUpdate()
	{
		// Accelerating eases the tires toward the speed-up handling, otherwise back to the normal one.
		bool speedUp = vehicleController.throttleInput > 0f;
		float t = (speedUp ? lerpMultiplierSpeedUp : lerpMultiplierNoSpeedUp) * Time.deltaTime;
		vehicleController.rearWheelsTireFriction = Mathf.Lerp(vehicleController.rearWheelsTireFriction, speedUp ? tireFrictionSpeedUp : tireFrictionNoSpeedUp, t);
		vehicleController.handlingBias = Mathf.Lerp(vehicleController.handlingBias, speedUp ? handlingBiasSpeedUp : handlingBiasNoSpeedUp, t);
		vehicleController.rearToFrontTireFriction = Mathf.Lerp(vehicleController.rearToFrontTireFriction, speedUp ? frictionBalanceSpeedUp : frictionBalanceNoSpeedUp, t);
	}
}
