using Il2CppDummyDll;

// Token: 0x02000028 RID: 40
[Token(Token = "0x2000028")]
public enum PerfomanceMode
{
	// Token: 0x040000B6 RID: 182
	[Token(Token = "0x40000B6")]
	None,

	// Token: 0x040000B7 RID: 183
	[Token(Token = "0x40000B7")]
	Manual,

	// Token: 0x040000B8 RID: 184
	[Token(Token = "0x40000B8")]
	Automatic,

	// Token: 0x040000B9 RID: 185
	[Token(Token = "0x40000B9")]
	Automatic_Final
}
