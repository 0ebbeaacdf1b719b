using Il2CppDummyDll;

// Token: 0x0200010C RID: 268
[Token(Token = "0x200010C")]
public enum Placements_Purchase
{
	// Token: 0x04000702 RID: 1794
	[Token(Token = "0x4000702")]
	main_menu,

	// Token: 0x04000703 RID: 1795
	[Token(Token = "0x4000703")]
	IAP_shop,

	// Token: 0x04000704 RID: 1796
	[Token(Token = "0x4000704")]
	workshop,

	// Token: 0x04000705 RID: 1797
	[Token(Token = "0x4000705")]
	recomended_purchase,

	// Token: 0x04000706 RID: 1798
	[Token(Token = "0x4000706")]
	Susbscription_PopUP,

	// Token: 0x04000707 RID: 1799
	[Token(Token = "0x4000707")]
	pause
}
