using Il2CppDummyDll;

// Token: 0x0200010E RID: 270
[Token(Token = "0x200010E")]
public enum Starterpack_Placement
{
	// Token: 0x0400070D RID: 1805
	[Token(Token = "0x400070D")]
	store_popup,

	// Token: 0x0400070E RID: 1806
	[Token(Token = "0x400070E")]
	door_animation,

	// Token: 0x0400070F RID: 1807
	[Token(Token = "0x400070F")]
	store_scroll,

	// Token: 0x04000710 RID: 1808
	[Token(Token = "0x4000710")]
	main_menu,

	// Token: 0x04000711 RID: 1809
	[Token(Token = "0x4000711")]
	pause
}
