using System;

// Token: 0x02000099 RID: 153
[Serializable]
public enum BundleID
{
	// Token: 0x040004DF RID: 1247
	bundle_000,
	// Token: 0x040004E0 RID: 1248
	bundle_001,
	// Token: 0x040004E1 RID: 1249
	bundle_002,
	// Token: 0x040004E2 RID: 1250
	bundle_003,
	// Token: 0x040004E3 RID: 1251
	bundle_004,
	// Token: 0x040004E4 RID: 1252
	bundle_none = -1,
	// Token: 0x040004E5 RID: 1253
	bundle_extra = 999,
	Italy
}
