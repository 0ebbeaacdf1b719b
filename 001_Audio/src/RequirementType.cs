using Il2CppDummyDll;

// Token: 0x02000144 RID: 324
[Token(Token = "0x2000144")]
public enum RequirementType
{
	// Token: 0x04000848 RID: 2120
	[Token(Token = "0x4000848")]
	none,

	// Token: 0x04000849 RID: 2121
	[Token(Token = "0x4000849")]
	currency,

	// Token: 0x0400084A RID: 2122
	[Token(Token = "0x400084A")]
	distance,

	// Token: 0x0400084B RID: 2123
	[Token(Token = "0x400084B")]
	blueprints,

	// Token: 0x0400084C RID: 2124
	[Token(Token = "0x400084C")]
	challenge,

	// Token: 0x0400084D RID: 2125
	[Token(Token = "0x400084D")]
	bundle,

	DistanceToAlt,

	BlueprintsTournament
}
