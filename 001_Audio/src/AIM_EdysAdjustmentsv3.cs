using Il2CppDummyDll;
using UnityEngine;

// Token: 0x02000090 RID: 144
[Token(Token = "0x2000090")]
public class AIM_EdysAdjustmentsv3 : MonoBehaviour
{
	// Token: 0x0400047C RID: 1148
	[Token(Token = "0x400047C")]
	[FieldOffset(Offset = "0x18")]
	public EVP.VehicleController vehicleController;

	// Token: 0x0400047D RID: 1149
	[Token(Token = "0x400047D")]
	[FieldOffset(Offset = "0x20")]
	public float info_maxSpeed;

	// Token: 0x0400047E RID: 1150
	[Token(Token = "0x400047E")]
	[FieldOffset(Offset = "0x24")]
	[Header("Speed Up Values:")]
	public float lerpMultiplierSpeedUp;

	// Token: 0x0400047F RID: 1151
	[Token(Token = "0x400047F")]
	[FieldOffset(Offset = "0x28")]
	public float tireFrictionSpeedUp;

	// Token: 0x04000480 RID: 1152
	[Token(Token = "0x4000480")]
	[FieldOffset(Offset = "0x2C")]
	public float handlingBiasSpeedUp;

	// Token: 0x04000481 RID: 1153
	[Token(Token = "0x4000481")]
	[FieldOffset(Offset = "0x30")]
	public float frictionBalanceSpeedUp;

	// Token: 0x04000482 RID: 1154
	[Token(Token = "0x4000482")]
	[FieldOffset(Offset = "0x34")]
	[Header("No Speed Up Values:")]
	public float lerpMultiplierNoSpeedUp;

	// Token: 0x04000483 RID: 1155
	[Token(Token = "0x4000483")]
	[FieldOffset(Offset = "0x38")]
	public float tireFrictionNoSpeedUp;

	// Token: 0x04000484 RID: 1156
	[Token(Token = "0x4000484")]
	[FieldOffset(Offset = "0x3C")]
	public float handlingBiasNoSpeedUp;

	// Token: 0x04000485 RID: 1157
	[Token(Token = "0x4000485")]
	[FieldOffset(Offset = "0x40")]
	public float frictionBalanceNoSpeedUp;

	// Token: 0x04000486 RID: 1158
	[Token(Token = "0x4000486")]
	[FieldOffset(Offset = "0x44")]
	private float _tireFrictionSpeedUp;

	// Token: 0x04000487 RID: 1159
	[Token(Token = "0x4000487")]
	[FieldOffset(Offset = "0x48")]
	private float _handlingBiasSpeedUp;

	// Token: 0x04000488 RID: 1160
	[Token(Token = "0x4000488")]
	[FieldOffset(Offset = "0x4C")]
	private float _frictionBalanceNoSpeedUp;

	// Token: 0x060003D1 RID: 977
	[Token(Token = "0x60003D1")]
	[Address(RVA = "0x7E1344", Offset = "0x7E1344", VA = "0x7E1344")]
	private void Start()
	{
		if (vehicleController == null)
		{
			vehicleController = GetComponent<EVP.VehicleController>();
		}
		// The speed-up targets and the normal balance as set, before any change at run time.
		_tireFrictionSpeedUp = tireFrictionSpeedUp;
		_handlingBiasSpeedUp = handlingBiasSpeedUp;
		_frictionBalanceNoSpeedUp = frictionBalanceNoSpeedUp;
	}

	// Token: 0x060003D2 RID: 978
	[Token(Token = "0x60003D2")]
	[Address(RVA = "0x7E13E4", Offset = "0x7E13E4", VA = "0x7E13E4")]
	private void FixedUpdate()
	{
		// info_maxSpeed shows the top speed reached, in km/h.
		info_maxSpeed = Mathf.Max(info_maxSpeed, BrireVio.Utils.Conversor.FromMSToKmH(vehicleController.speed));
		bool speedUp = vehicleController.throttleInput > 0f;
		float t = (speedUp ? lerpMultiplierSpeedUp : lerpMultiplierNoSpeedUp) * Time.deltaTime;
		vehicleController.rearWheelsTireFriction = Mathf.Lerp(vehicleController.rearWheelsTireFriction, speedUp ? _tireFrictionSpeedUp : tireFrictionNoSpeedUp, t);
		vehicleController.handlingBias = Mathf.Lerp(vehicleController.handlingBias, speedUp ? _handlingBiasSpeedUp : handlingBiasNoSpeedUp, t);
		vehicleController.rearToFrontTireFriction = Mathf.Lerp(vehicleController.rearToFrontTireFriction, speedUp ? frictionBalanceSpeedUp : _frictionBalanceNoSpeedUp, t);
	}
}
