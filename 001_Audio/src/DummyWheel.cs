/*
 * Copies a wheel collider's world pose onto its visual transform; the calliper, when set, takes
 * only the position, so it keeps its own rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class DummyWheel
{
	public WheelCollider wheelCollider;

	public Transform wheelVisuals;

	public Transform wheelCalliperVisuals;

	private Vector3 worldWheelPosition;

	private Quaternion worldWheelRotation;

	public void RepositionWheel()
	{
		this.wheelCollider.GetWorldPose(out this.worldWheelPosition, out this.worldWheelRotation);
		this.wheelVisuals.SetPositionAndRotation(this.worldWheelPosition, this.worldWheelRotation);
		if (this.wheelCalliperVisuals != null)
		{
			this.wheelCalliperVisuals.position = this.worldWheelPosition;
		}
	}
}
