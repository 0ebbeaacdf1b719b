using System;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200001B RID: 27
[Token(Token = "0x200001B")]
[Serializable]
public class QualitySettingsTier
{
	// Token: 0x04000075 RID: 117
	[Token(Token = "0x4000075")]
	[FieldOffset(Offset = "0x10")]
	[HideInInspector]
	public string name;

	// Token: 0x04000076 RID: 118
	[Header("Rank")]
	[Token(Token = "0x4000076")]
	[FieldOffset(Offset = "0x18")]
	public int qualityTier;

	// Token: 0x04000077 RID: 119
	[Token(Token = "0x4000077")]
	[FieldOffset(Offset = "0x1C")]
	public int minimumSystemMemory;

	// Token: 0x04000078 RID: 120
	[Token(Token = "0x4000078")]
	[FieldOffset(Offset = "0x20")]
	public int minimumgraphicsMemoriSize;

	// Token: 0x04000079 RID: 121
	[Token(Token = "0x4000079")]
	[FieldOffset(Offset = "0x24")]
	public int minimumprocessorFrecuency;
}
