using System;
using Il2CppDummyDll;

// Token: 0x02000131 RID: 305
[Token(Token = "0x2000131")]
[Serializable]
public class StoreOrderIF
{
	// Token: 0x04000801 RID: 2049
	[Token(Token = "0x4000801")]
	[FieldOffset(Offset = "0x10")]
	public string item;

	// Token: 0x04000802 RID: 2050
	[Token(Token = "0x4000802")]
	[FieldOffset(Offset = "0x18")]
	public int position;

	// Token: 0x04000803 RID: 2051
	[Token(Token = "0x4000803")]
	[FieldOffset(Offset = "0x20")]
	public string type;
}
