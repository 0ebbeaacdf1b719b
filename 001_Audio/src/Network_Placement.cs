using Il2CppDummyDll;

// Token: 0x02000093 RID: 147
[Token(Token = "0x2000093")]
public enum Network_Placement
{
	// Token: 0x0400049B RID: 1179
	[Token(Token = "0x400049B")]
	NONE,

	// Token: 0x0400049C RID: 1180
	[Token(Token = "0x400049C")]
	internal_b_common,

	// Token: 0x0400049D RID: 1181
	[Token(Token = "0x400049D")]
	internal_i_common,

	// Token: 0x0400049E RID: 1182
	[Token(Token = "0x400049E")]
	internal_r_common,

	// Token: 0x0400049F RID: 1183
	[Token(Token = "0x400049F")]
	internal_r_store,

	// Token: 0x040004A0 RID: 1184
	[Token(Token = "0x40004A0")]
	internal_r_workshop,

	// Token: 0x040004A1 RID: 1185
	[Token(Token = "0x40004A1")]
	internal_i_pause,

	// Token: 0x040004A2 RID: 1186
	[Token(Token = "0x40004A2")]
	internal_i_garage,

	// Token: 0x040004A3 RID: 1187
	[Token(Token = "0x40004A3")]
	internal_i_challenge_start,

	// Token: 0x040004A4 RID: 1188
	[Token(Token = "0x40004A4")]
	internal_i_challenge_end,

	// Token: 0x040004A5 RID: 1189
	[Token(Token = "0x40004A5")]
	internal_i_in_game_start,

	// Token: 0x040004A6 RID: 1190
	[Token(Token = "0x40004A6")]
	internal_i_in_game_countdown,

	// Token: 0x040004A7 RID: 1191
	[Token(Token = "0x40004A7")]
	internal_i_challenge_fail_retry
}
