using System;
using System.Xml.Serialization;
using Il2CppDummyDll;

// Token: 0x02000069 RID: 105
[Token(Token = "0x2000069")]
[Serializable]
public class TSConnectorOtherPoints
{
	// Token: 0x0400024C RID: 588
	[Token(Token = "0x400024C")]
	[FieldOffset(Offset = "0x10")]
	[XmlElement]
	public int lane;

	// Token: 0x0400024D RID: 589
	[Token(Token = "0x400024D")]
	[FieldOffset(Offset = "0x14")]
	[XmlElement]
	public int connector;

	// Token: 0x0400024E RID: 590
	[Token(Token = "0x400024E")]
	[FieldOffset(Offset = "0x18")]
	[XmlElement]
	public int pointIndex;
}
