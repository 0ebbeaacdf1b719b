using Il2CppDummyDll;

// Token: 0x020001DE RID: 478
[Token(Token = "0x20001DE")]
public enum StoreElementType
{
	// Token: 0x04000AF0 RID: 2800
	[Token(Token = "0x4000AF0")]
	videoreward,

	// Token: 0x04000AF1 RID: 2801
	[Token(Token = "0x4000AF1")]
	daily,

	// Token: 0x04000AF2 RID: 2802
	[Token(Token = "0x4000AF2")]
	iap,

	// Token: 0x04000AF3 RID: 2803
	[Token(Token = "0x4000AF3")]
	mission,

	// Token: 0x04000AF4 RID: 2804
	[Token(Token = "0x4000AF4")]
	starter,

	// Token: 0x04000AF5 RID: 2805
	[Token(Token = "0x4000AF5")]
	remove_ads,

	// Token: 0x04000AF6 RID: 2806
	[Token(Token = "0x4000AF6")]
	remove_ads_offer
}
