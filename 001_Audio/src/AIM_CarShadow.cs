using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200008A RID: 138
[Token(Token = "0x200008A")]
public class AIM_CarShadow : MonoBehaviour
{
	// Token: 0x0400043F RID: 1087
	[Token(Token = "0x400043F")]
	[FieldOffset(Offset = "0x18")]
	private LightMapGlobalSwitcher lightMapGlobalSwitcher;

	// Token: 0x04000440 RID: 1088
	[Token(Token = "0x4000440")]
	[FieldOffset(Offset = "0x20")]
	private AIM_CarInput carInput;

	// Token: 0x04000441 RID: 1089
	[Token(Token = "0x4000441")]
	[FieldOffset(Offset = "0x28")]
	private Renderer[] otherRenderers;

	// Token: 0x04000442 RID: 1090
	[Token(Token = "0x4000442")]
	[FieldOffset(Offset = "0x30")]
	private float shadowIntensity;

	// Token: 0x04000443 RID: 1091
	[Token(Token = "0x4000443")]
	[FieldOffset(Offset = "0x34")]
	private float currentSpeed;

	// Token: 0x04000444 RID: 1092
	[Token(Token = "0x4000444")]
	[FieldOffset(Offset = "0x38")]
	private bool forceNight;

	// Token: 0x04000445 RID: 1093
	[Token(Token = "0x4000445")]
	[FieldOffset(Offset = "0x39")]
	private bool dayOrNight;

	// Token: 0x04000446 RID: 1094
	[Token(Token = "0x4000446")]
	[FieldOffset(Offset = "0x3C")]
	private int layers_a;

	// Token: 0x04000447 RID: 1095
	[Token(Token = "0x4000447")]
	[FieldOffset(Offset = "0x40")]
	private int layers_b;

	// Token: 0x04000448 RID: 1096
	[Token(Token = "0x4000448")]
	[FieldOffset(Offset = "0x44")]
	private int layers_c;

	// Token: 0x04000449 RID: 1097
	[Token(Token = "0x4000449")]
	[FieldOffset(Offset = "0x48")]
	private float last_shadowIntensity;

	// Token: 0x0400044A RID: 1098
	[Token(Token = "0x400044A")]
	[FieldOffset(Offset = "0x4C")]
	public AIM_CarShadow.CarLightState carLightState;

	// Token: 0x0400044B RID: 1099
	[Token(Token = "0x400044B")]
	[FieldOffset(Offset = "0x50")]
	private int numInsideLight;

	// Token: 0x060003B5 RID: 949
	[Token(Token = "0x60003B5")]
	[Address(RVA = "0x7DD2C0", Offset = "0x7DD2C0", VA = "0x7DD2C0")]
	private void Start()
	{
		this.lightMapGlobalSwitcher = LightMapGlobalSwitcher.instance;
		this.otherRenderers = base.GetComponentsInChildren<Renderer>();
		this.ResetLight();
		this.CheckDayOrNight();
		this.SearchForShadow();
		this.last_shadowIntensity = -1f;
		this.SetLightParameters();
	}

	// Token: 0x060003B6 RID: 950
	[Token(Token = "0x60003B6")]
	[Address(RVA = "0x7DD45C", Offset = "0x7DD45C", VA = "0x7DD45C")]
	private void Update()
	{
		this.CheckDayOrNight();
		if (this.numInsideLight > 0)
		{
			this.SearchForLight();
		}
		else
		{
			this.SearchForShadow();
		}
		this.SetLightParameters();
	}

	// Token: 0x060003B7 RID: 951
	[Token(Token = "0x60003B7")]
	[Address(RVA = "0x7DD54C", Offset = "0x7DD54C", VA = "0x7DD54C")]
	private void CheckDayOrNight()
	{
		// True by day: the lightmap switcher's blend is under half way to night.
		this.dayOrNight = !this.forceNight && (this.lightMapGlobalSwitcher == null || this.lightMapGlobalSwitcher.lerpDayNight < 0.5f);
	}

	// Token: 0x060003B8 RID: 952
	[Token(Token = "0x60003B8")]
	[Address(RVA = "0x7DD59C", Offset = "0x7DD59C", VA = "0x7DD59C")]
	private void SetLightParameters()
	{
		// Lit cars show no shadow, cars in the dark a full one, neutral half way.
		this.shadowIntensity = (this.carLightState == AIM_CarShadow.CarLightState.Light) ? 0f : ((this.carLightState == AIM_CarShadow.CarLightState.Shadow) ? 1f : 0.5f);
		if (this.shadowIntensity == this.last_shadowIntensity)
		{
			return;
		}
		this.last_shadowIntensity = this.shadowIntensity;
		for (int i = 0; i < this.otherRenderers.Length; i++)
		{
			foreach (Material material in this.otherRenderers[i].materials)
			{
				material.SetFloat("_ShadowIntensity", this.shadowIntensity);
			}
		}
	}

	// Token: 0x060003B9 RID: 953
	[Token(Token = "0x60003B9")]
	[Address(RVA = "0x7DD6EC", Offset = "0x7DD6EC", VA = "0x7DD6EC")]
	private void SearchForShadow()
	{
		// Out of every light zone the car is in the dark by night.
		this.carLightState = this.dayOrNight ? AIM_CarShadow.CarLightState.Neutral : AIM_CarShadow.CarLightState.Shadow;
	}

	// Token: 0x060003BA RID: 954
	[Token(Token = "0x60003BA")]
	[Address(RVA = "0x7DDA04", Offset = "0x7DDA04", VA = "0x7DDA04")]
	private void SearchForLight()
	{
		this.carLightState = AIM_CarShadow.CarLightState.Light;
	}

	// Token: 0x060003BB RID: 955
	[Token(Token = "0x60003BB")]
	[Address(RVA = "0x7DDB64", Offset = "0x7DDB64", VA = "0x7DDB64")]
	public void LightTriggerEnter(bool inside, bool forceLight)
	{
		// Leaving a forced zone resets the light whatever other zones were counted.
		if (forceLight && !inside)
		{
			this.ResetLight();
			return;
		}
		this.numInsideLight = Mathf.Max(0, this.numInsideLight + (inside ? 1 : -1));
		if (this.numInsideLight > 0)
		{
			this.SearchForLight();
		}
		else
		{
			this.ResetLight();
		}
	}

	// Token: 0x060003BC RID: 956
	[Token(Token = "0x60003BC")]
	[Address(RVA = "0x7DDA64", Offset = "0x7DDA64", VA = "0x7DDA64")]
	private void ResetLight()
	{
		this.numInsideLight = 0;
		this.carLightState = AIM_CarShadow.CarLightState.Neutral;
	}

	// Token: 0x0200031F RID: 799
	[Token(Token = "0x200031F")]
	public enum CarLightState
	{
		// Token: 0x0400119A RID: 4506
		[Token(Token = "0x400119A")]
		Light,
		// Token: 0x0400119B RID: 4507
		[Token(Token = "0x400119B")]
		Neutral,
		// Token: 0x0400119C RID: 4508
		[Token(Token = "0x400119C")]
		Shadow
	}
}
