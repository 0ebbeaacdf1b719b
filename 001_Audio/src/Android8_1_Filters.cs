using System;

// Token: 0x02000127 RID: 295
[Serializable]
public struct Android8_1_Filters
{
	// Token: 0x040007C2 RID: 1986
	public bool amplitude;

	// Token: 0x040007C3 RID: 1987
	public bool crashlytics;

	// Token: 0x040007C4 RID: 1988
	public bool playServices;

	// Token: 0x040007C5 RID: 1989
	public bool gameAnalytics;
}
