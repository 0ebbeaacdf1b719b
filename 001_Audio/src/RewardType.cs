using Il2CppDummyDll;

// Token: 0x02000153 RID: 339
[Token(Token = "0x2000153")]
public enum RewardType
{
	// Token: 0x04000899 RID: 2201
	[Token(Token = "0x4000899")]
	time,

	// Token: 0x0400089A RID: 2202
	[Token(Token = "0x400089A")]
	daily,

	// Token: 0x0400089B RID: 2203
	[Token(Token = "0x400089B")]
	distance,
	Dollars,
	Mysterybox,
	HackPower
}
