using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200008B RID: 139
[Token(Token = "0x200008B")]
public class AIM_CarShadowLight : MonoBehaviour
{
	// Token: 0x0400044C RID: 1100
	[Token(Token = "0x400044C")]
	[FieldOffset(Offset = "0x18")]
	private int playerLayer;

	// Token: 0x0400044D RID: 1101
	[Token(Token = "0x400044D")]
	[FieldOffset(Offset = "0x1C")]
	public bool forceLight;

	// Token: 0x060003BE RID: 958
	[Token(Token = "0x60003BE")]
	[Address(RVA = "0x7DDBE4", Offset = "0x7DDBE4", VA = "0x7DDBE4")]
	private void Start()
	{
		this.playerLayer = LayerMask.NameToLayer("Player");
	}

	// Token: 0x060003BF RID: 959
	[Token(Token = "0x60003BF")]
	[Address(RVA = "0x7DDC94", Offset = "0x7DDC94", VA = "0x7DDC94")]
	private void OnTriggerEnter(Collider other)
	{
		this.LightTrigger(other, true);
	}

	// Token: 0x060003C0 RID: 960
	[Token(Token = "0x60003C0")]
	[Address(RVA = "0x7DDD74", Offset = "0x7DDD74", VA = "0x7DDD74")]
	private void OnTriggerExit(Collider other)
	{
		this.LightTrigger(other, false);
	}

	/// <summary>
	/// A collider of the player's car tells its car that it entered or left this light zone.
	/// </summary>
	private void LightTrigger(Collider other, bool inside)
	{
		if (other.gameObject.layer != this.playerLayer)
		{
			return;
		}
		AIM_CarShadow carShadow = other.GetComponentInParent<AIM_CarShadow>();
		if (carShadow != null)
		{
			carShadow.LightTriggerEnter(inside, this.forceLight);
		}
	}
}
