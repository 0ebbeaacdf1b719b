using System;
using UnityEngine;

// Token: 0x0200005B RID: 91
[Serializable]
public class AxesSimplePhysicsCarWheel
{
	// Token: 0x040001F4 RID: 500
	public WheelCollider colliderWheel;

	// Token: 0x040001F5 RID: 501
	public Transform visualWheel;

	// Token: 0x040001F6 RID: 502
	public bool flipVisuals;
}
