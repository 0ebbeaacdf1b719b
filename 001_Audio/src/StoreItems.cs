using Il2CppDummyDll;

// Token: 0x0200013B RID: 315
[Token(Token = "0x200013B")]
public enum StoreItems
{
	// Token: 0x04000820 RID: 2080
	[Token(Token = "0x4000820")]
	watch_video,

	// Token: 0x04000821 RID: 2081
	[Token(Token = "0x4000821")]
	daily_reward,

	// Token: 0x04000822 RID: 2082
	[Token(Token = "0x4000822")]
	km_reward,

	// Token: 0x04000823 RID: 2083
	[Token(Token = "0x4000823")]
	time_reward,

	// Token: 0x04000824 RID: 2084
	[Token(Token = "0x4000824")]
	minipack,

	// Token: 0x04000825 RID: 2085
	[Token(Token = "0x4000825")]
	smallpack,

	// Token: 0x04000826 RID: 2086
	[Token(Token = "0x4000826")]
	mediumpack,

	// Token: 0x04000827 RID: 2087
	[Token(Token = "0x4000827")]
	bigpack,

	// Token: 0x04000828 RID: 2088
	[Token(Token = "0x4000828")]
	megapack,

	// Token: 0x04000829 RID: 2089
	[Token(Token = "0x4000829")]
	supermegapack,

	// Token: 0x0400082A RID: 2090
	[Token(Token = "0x400082A")]
	remove_ads,

	// Token: 0x0400082B RID: 2091
	[Token(Token = "0x400082B")]
	remove_ads_offer,

	// Token: 0x0400082C RID: 2092
	[Token(Token = "0x400082C")]
	starter_pack,

	/// <summary>
	/// The 500-credit pack the need-more-credits popup sells.
	/// </summary>
	lmt_Pack_500
}
