using System;
using Il2CppDummyDll;

// Token: 0x02000130 RID: 304
[Token(Token = "0x2000130")]
[Serializable]
public class StarterPackIF
{
	// Token: 0x040007FC RID: 2044
	[Token(Token = "0x40007FC")]
	[FieldOffset(Offset = "0x10")]
	public int timer;

	// Token: 0x040007FD RID: 2045
	[Token(Token = "0x40007FD")]
	[FieldOffset(Offset = "0x18")]
	public string item_1_type;

	// Token: 0x040007FE RID: 2046
	[Token(Token = "0x40007FE")]
	[FieldOffset(Offset = "0x20")]
	public string item_1_value;

	// Token: 0x040007FF RID: 2047
	[Token(Token = "0x40007FF")]
	[FieldOffset(Offset = "0x28")]
	public string item_2_type;

	// Token: 0x04000800 RID: 2048
	[Token(Token = "0x4000800")]
	[FieldOffset(Offset = "0x30")]
	public string item_2_value;
}
