using System;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x02000125 RID: 293
[Token(Token = "0x2000125")]
[Serializable]
public class RemoteConfigData
{
	// Token: 0x040007A8 RID: 1960
	[Token(Token = "0x40007A8")]
	[FieldOffset(Offset = "0x10")]
	public AdsData[] remote_ads_android;

	// Token: 0x040007A9 RID: 1961
	[Token(Token = "0x40007A9")]
	[FieldOffset(Offset = "0x18")]
	public AdsData[] remote_ads_ios;
}
