using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200006C RID: 108
[Token(Token = "0x200006C")]
[Serializable]
public class TSLaneConnector
{
	// Token: 0x02000305 RID: 773
	[Token(Token = "0x2000305")]
	public enum Direction
	{
		// Token: 0x0400114F RID: 4431
		[Token(Token = "0x400114F")]
		Left,

		// Token: 0x04001150 RID: 4432
		[Token(Token = "0x4001150")]
		Right,

		// Token: 0x04001151 RID: 4433
		[Token(Token = "0x4001151")]
		Straight
	}

	// Token: 0x0400026A RID: 618
	[Token(Token = "0x400026A")]
	[FieldOffset(Offset = "0x10")]
	[XmlElement]
	public Vector3 conectorA;

	// Token: 0x0400026B RID: 619
	[Token(Token = "0x400026B")]
	[FieldOffset(Offset = "0x1C")]
	[XmlElement]
	public Vector3 conectorB;

	// Token: 0x0400026C RID: 620
	[Token(Token = "0x400026C")]
	[FieldOffset(Offset = "0x28")]
	[XmlArrayItem]
	[XmlArray]
	public List<Vector3> middlePoints;

	// Token: 0x0400026D RID: 621
	[Token(Token = "0x400026D")]
	[FieldOffset(Offset = "0x30")]
	[XmlArray]
	[SerializeField]
	[XmlArrayItem]
	public TSPoints[] points;

	// Token: 0x0400026E RID: 622
	[Token(Token = "0x400026E")]
	[FieldOffset(Offset = "0x38")]
	[XmlElement]
	public int nextLane;

	// Token: 0x0400026F RID: 623
	[Token(Token = "0x400026F")]
	[FieldOffset(Offset = "0x3C")]
	[XmlElement]
	public int previousLane;

	// Token: 0x04000270 RID: 624
	[Token(Token = "0x4000270")]
	[FieldOffset(Offset = "0x40")]
	[XmlElement]
	public bool forcedStop;

	// Token: 0x04000271 RID: 625
	[Token(Token = "0x4000271")]
	[FieldOffset(Offset = "0x41")]
	[XmlElement]
	public bool isReserved;

	// Token: 0x04000272 RID: 626
	[Token(Token = "0x4000272")]
	[FieldOffset(Offset = "0x42")]
	[XmlElement]
	public bool isRequested;

	// Token: 0x04000273 RID: 627
	[Token(Token = "0x4000273")]
	[FieldOffset(Offset = "0x48")]
	[XmlArrayItem]
	[XmlArray]
	public HashSet<int> reservedByID;

	// Token: 0x04000274 RID: 628
	[Token(Token = "0x4000274")]
	[FieldOffset(Offset = "0x50")]
	[XmlElement]
	public int priority;

	// Token: 0x04000275 RID: 629
	[Token(Token = "0x4000275")]
	[FieldOffset(Offset = "0x54")]
	[XmlElement]
	public TSLaneConnector.Direction direction;

	// Token: 0x04000276 RID: 630
	[Token(Token = "0x4000276")]
	[FieldOffset(Offset = "0x58")]
	[XmlElement]
	public float totalDistance;

	// Token: 0x04000277 RID: 631
	[Token(Token = "0x4000277")]
	[FieldOffset(Offset = "0x5C")]
	[XmlElement]
	public float randomWeight;

	// Token: 0x04000278 RID: 632
	[Token(Token = "0x4000278")]
	[FieldOffset(Offset = "0x60")]
	[XmlElement]
	public TSLaneInfo.VehicleType vehicleType;

	// Token: 0x04000279 RID: 633
	[Token(Token = "0x4000279")]
	[FieldOffset(Offset = "0x64")]
	[XmlElement]
	public bool connectorReservedByTrafficLight;

	// Token: 0x0400027A RID: 634
	[Token(Token = "0x400027A")]
	[FieldOffset(Offset = "0x68")]
	[XmlElement]
	public float remainingGreenLightTime;

	// Token: 0x0400027B RID: 635
	[Token(Token = "0x400027B")]
	[FieldOffset(Offset = "0x70")]
	[XmlElement]
	public HashSet<TSLaneConnector> OtherConnectors;
}
