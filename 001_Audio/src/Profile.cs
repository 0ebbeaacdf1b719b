using System;
using System.Collections.Generic;
using Il2CppDummyDll;

// Token: 0x02000036 RID: 54
[Token(Token = "0x2000036")]
[Serializable]
public class Profile
{
	// Token: 0x040000EC RID: 236
	[Token(Token = "0x40000EC")]
	[FieldOffset(Offset = "0x10")]
	public string nameId;

	// Token: 0x040000ED RID: 237
	[Token(Token = "0x40000ED")]
	[FieldOffset(Offset = "0x18")]
	public List<ProfileModule> modules;

	// Token: 0x040000EE RID: 238
	[Token(Token = "0x40000EE")]
	[FieldOffset(Offset = "0x20")]
	public ProfileHardwareParams hardwareParams;

	// Token: 0x040000EF RID: 239
	[Token(Token = "0x40000EF")]
	[FieldOffset(Offset = "0x28")]
	public int minFPS;

	// Token: 0x040000F0 RID: 240
	[Token(Token = "0x40000F0")]
	[FieldOffset(Offset = "0x2C")]
	public int maxFPS;
}
