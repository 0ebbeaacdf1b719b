using Il2CppDummyDll;

// Token: 0x0200010B RID: 267
[Token(Token = "0x200010B")]
public enum Placements_Original
{
	// Token: 0x040006FC RID: 1788
	[Token(Token = "0x40006FC")]
	pause,

	// Token: 0x040006FD RID: 1789
	[Token(Token = "0x40006FD")]
	main_menu,

	// Token: 0x040006FE RID: 1790
	[Token(Token = "0x40006FE")]
	workshop,

	// Token: 0x040006FF RID: 1791
	[Token(Token = "0x40006FF")]
	IAP_shop,

	// Token: 0x04000700 RID: 1792
	[Token(Token = "0x4000700")]
	currency_home
}
