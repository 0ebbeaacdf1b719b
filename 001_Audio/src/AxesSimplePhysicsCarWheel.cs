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

	// The wheel collider's first child, taken when the car is enabled.
	public Transform trueMotor;

	// Poses the visual wheel where the wheel collider is.
	public void tuneWheelAxle()
	{
		if (visualWheel == null)
		{
			return;
		}
		colliderWheel.GetWorldPose(out var position, out var rotation);
		visualWheel.position = position;
		visualWheel.rotation = rotation;
	}
}
