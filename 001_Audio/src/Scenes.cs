using Il2CppDummyDll;

// Token: 0x02000101 RID: 257
[Token(Token = "0x2000101")]
public enum Scenes
{
	// Token: 0x040006AC RID: 1708
	[Token(Token = "0x40006AC")]
	LV_00Start,

	// Token: 0x040006AD RID: 1709
	[Token(Token = "0x40006AD")]
	LV_01Main,

	// Token: 0x040006AE RID: 1710
	[Token(Token = "0x40006AE")]
	LV_02Game,

	// Token: 0x040006AF RID: 1711
	[Token(Token = "0x40006AF")]
	LA_01_GarageMenu_01,

	// Token: 0x040006B0 RID: 1712
	[Token(Token = "0x40006B0")]
	LA_02_SceneCITY,

	// Token: 0x040006B1 RID: 1713
	[Token(Token = "0x40006B1")]
	LA_02_Persistent,

	// Token: 0x040006B2 RID: 1714
	[Token(Token = "0x40006B2")]
	LA_02_SceneAIRPORT,

	// Token: 0x040006B3 RID: 1715
	[Token(Token = "0x40006B3")]
	LA_02_SceneOFFROAD,

	// Token: 0x040006B4 RID: 1716
	[Token(Token = "0x40006B4")]
	LV_000PreStart,

	// Token: 0x040006B5 RID: 1717
	[Token(Token = "0x40006B5")]
	LA_03_GaragePaint,

	// Token: 0x040006B6 RID: 1718
	[Token(Token = "0x40006B6")]
	LA_05_Challenge_TRIAL_01,

	// Token: 0x040006B7 RID: 1719
	[Token(Token = "0x40006B7")]
	LA_05_Challenge_TRIAL_02,

	// Token: 0x040006B8 RID: 1720
	[Token(Token = "0x40006B8")]
	LA_05_Challenge_TRIAL_03,

	// Token: 0x040006B9 RID: 1721
	[Token(Token = "0x40006B9")]
	LA_05_Challenge_TRIAL_04,

	// Token: 0x040006BA RID: 1722
	[Token(Token = "0x40006BA")]
	LA_05_Challenge_CRASHABLE_01,

	// Token: 0x040006BB RID: 1723
	[Token(Token = "0x40006BB")]
	LA_05_Challenge_CRASHABLE_02,

	// Token: 0x040006BC RID: 1724
	[Token(Token = "0x40006BC")]
	LA_05_Challenge_CRASHABLE_03,

	// Token: 0x040006BD RID: 1725
	[Token(Token = "0x40006BD")]
	LA_05_Challenge_CRASHABLE_04,

	// Token: 0x040006BE RID: 1726
	[Token(Token = "0x40006BE")]
	LA_05_Challenge_RADAR_01,

	// Token: 0x040006BF RID: 1727
	[Token(Token = "0x40006BF")]
	LA_05_Challenge_RADAR_02,

	// Token: 0x040006C0 RID: 1728
	[Token(Token = "0x40006C0")]
	LA_05_Challenge_RADAR_03,

	// Token: 0x040006C1 RID: 1729
	[Token(Token = "0x40006C1")]
	LA_05_Challenge_RADAR_04,

	// Token: 0x040006C2 RID: 1730
	[Token(Token = "0x40006C2")]
	LV_Loading,

	// Token: 0x040006C3 RID: 1731
	[Token(Token = "0x40006C3")]
	TestAds,

	// Token: 0x040006C4 RID: 1732
	[Token(Token = "0x40006C4")]
	None,

	ARROW_POINT,

	MEASUREMENT_FIRST_PERSON,

	MATH_STATIC,

	MAP1_MODBLOCKSCOLORS_UTRACK,

	MAP2_PASTORAL_ECLIPSE,

	MAP3_TIMETRIAL,

	MAP4_OASIS_COSMIC,

	MENU_LOADING
}
