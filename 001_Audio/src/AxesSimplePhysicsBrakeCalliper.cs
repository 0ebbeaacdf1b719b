/*
 * Places a brake caliper beside its wheel. It uses the stored start position, lowered by the
 * collider's suspension distance, and rotates the caliper by the wheel's local rotation composed
 * with the stored start rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class AxesSimplePhysicsBrakeCalliper
{
	public WheelCollider colliderWheel;
	public Transform Calliper;

	[HideInInspector]
	public Vector3 startLocalPosition;
	[HideInInspector]
	public Vector3 startLocalRotation;

	public void updatelocals()
	{
		var _startRotation = Quaternion.Euler(startLocalRotation);
		var _localSpaceRotation2 = colliderWheel.transform.localRotation;
		var _localSpaceRotation3 = _startRotation;
		var _localSpaceRotation4 = _localSpaceRotation2 * _localSpaceRotation3;
		// For example, a suspension distance of 0.3 lowers the caliper by 0.3 in local y.
		var _localPosition = startLocalPosition + new Vector3(0f, -colliderWheel.suspensionDistance, 0f);

		Calliper.localPosition = _localPosition;
		Calliper.localRotation = _localSpaceRotation4;
	}
}
