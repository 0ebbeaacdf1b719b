using System;
using Il2CppDummyDll;

// Token: 0x0200003B RID: 59
[Token(Token = "0x200003B")]
[Serializable]
public class PlayerPrefStore
{
	// Token: 0x040000F6 RID: 246
	[Token(Token = "0x40000F6")]
	[FieldOffset(Offset = "0x10")]
	public string id;

	// Token: 0x040000F7 RID: 247
	[Token(Token = "0x40000F7")]
	[FieldOffset(Offset = "0x18")]
	public string idCloudUser;

	// Token: 0x040000F8 RID: 248
	[Token(Token = "0x40000F8")]
	[FieldOffset(Offset = "0x20")]
	public long lastTimeSaved;

	// Token: 0x040000F9 RID: 249
	[Token(Token = "0x40000F9")]
	[FieldOffset(Offset = "0x28")]
	public float playerGlobalPlayTime;

	// Token: 0x040000FA RID: 250
	[Token(Token = "0x40000FA")]
	[FieldOffset(Offset = "0x30")]
	public PlayerPrefStoreItem[] objects;
}
