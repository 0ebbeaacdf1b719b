/*
 * Makes the car assigned to this trigger point brake to a halt when another moving car enters the
 * trigger, wait stopTime seconds, then accelerate again. Awake builds the wait object once, and
 * InitializeMe sets the recommended distance from stopTime and the point speeds.
 */
using System;
using System.Collections;
using UnityEngine;

public class TSEventTriggerSuddenBrake : TSEventTrigger
{
	private void OnTriggerEnter(Collider other)
	{
		// Only colliders on the CAR_LAYER layer count, and the point's own car cannot trigger
		// itself.
		if (!other.gameObject.layer.Equals(LayerMask.NameToLayer("CAR_LAYER")) || other.gameObject.GetInstanceID() == this.pointCarReference.gameObject.GetInstanceID())
		{
			return;
		}
		if (!other.gameObject.GetComponent<Rigidbody>().isKinematic)
		{
			base.StartCoroutine(this.CheckForPointsCarReference());
		}
	}

	public override void Awake()
	{
		base.Awake();
		this.stopWait = new WaitForSeconds(this.stopTime);
	}

	public override void InitializeMe()
	{
		if (this.heuristicPoint.ContainsRoute(this.nextHeuristicPoint))
		{
			// Example: stopTime 2 with speeds 8 and 6 gives 28; anything under 20 is raised to 20.
			this.recommendedDistance = Mathf.Max(this.stopTime * (this.nextHeuristicPoint.forwardVelocity + this.heuristicPoint.forwardVelocity), 20f);
		}
		else
		{
			this.recommendedDistance = Mathf.Max(this.stopTime * (this.nextHeuristicPoint.forwardVelocity + this.nextHeuristicPoint.forwardVelocity), 20f);
		}
	}

	private IEnumerator CheckForPointsCarReference()
	{
		TrafficCarPhysicsPro physics = this.pointCarReference.GetComponent<TrafficCarPhysicsPro>();
		// Throttle is zeroed on every physics step until the car's velocity reaches zero.
		while (physics.currentVelocity > 0f)
		{
			physics.Acellerate(0f);
			yield return new WaitForFixedUpdate();
		}
		yield return this.stopWait;
		physics.Acellerate();
	}

	public float stopTime;

	private WaitForSeconds stopWait;
}
