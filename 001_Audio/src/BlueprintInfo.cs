using System;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x02000096 RID: 150
[Token(Token = "0x2000096")]
[Serializable]
public class BlueprintInfo
{
	// Token: 0x040004D4 RID: 1236
	[Token(Token = "0x40004D4")]
	[FieldOffset(Offset = "0x10")]
	public Blueprint_DAO persistentData;

	// Token: 0x040004D5 RID: 1237
	[Token(Token = "0x40004D5")]
	[FieldOffset(Offset = "0x18")]
	public BlueprintID blueprint;

	// Token: 0x040004D6 RID: 1238
	[Token(Token = "0x40004D6")]
	[FieldOffset(Offset = "0x1C")]
	public CarID carID;

	// Token: 0x060003D5 RID: 981
	[Token(Token = "0x60003D5")]
	[Address(RVA = "0x923EF0", Offset = "0x923EF0", VA = "0x923EF0")]
	public void GetSavedGame()
	{
	}

	// Token: 0x060003D6 RID: 982
	[Token(Token = "0x60003D6")]
	[Address(RVA = "0x9242BC", Offset = "0x9242BC", VA = "0x9242BC")]
	private void SetDirty_LoadFromUnity4()
	{
	}
}
