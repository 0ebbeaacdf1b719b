using Il2CppDummyDll;

// Token: 0x0200010D RID: 269
[Token(Token = "0x200010D")]
public enum Rewards_Original
{
	// Token: 0x04000709 RID: 1801
	[Token(Token = "0x4000709")]
	daily,

	// Token: 0x0400070A RID: 1802
	[Token(Token = "0x400070A")]
	km,

	// Token: 0x0400070B RID: 1803
	[Token(Token = "0x400070B")]
	hourly
}
