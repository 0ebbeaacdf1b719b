/*
 * Extends the crashable prop so that a hit or trigger on it is passed on to each prop in
 * connectedCrashable, making the group react together. Collisions are passed on only when the
 * other object is on the Player layer, and this is checked before the base behaviour runs.
 */
using UnityEngine;

public class AIM_CrashableObject_Connected : AIM_CrashableObject
{
	protected override void Awake()
	{
		base.Awake();
	}

	protected override void RepositionObject()
	{
		base.RepositionObject();
	}

	public override void CollisionEnterBehaviour(Collision collision)
	{
		if (collision.gameObject.layer != this.playerLayer)
		{
			return;
		}
		base.CollisionEnterBehaviour(collision);
		AIM_CrashableObject[] connected = this.connectedCrashable;
		// Connected props run their behaviour methods directly, which skips the layer and flag
		// checks in their own Unity callbacks.
		for (int i = 0; i < connected.Length; i++)
		{
			connected[i].CollisionEnterBehaviour(collision);
		}
	}

	public override void TriggerEnterBehaviour(Collider collider)
	{
		base.TriggerEnterBehaviour(collider);
		AIM_CrashableObject[] connected = this.connectedCrashable;
		for (int i = 0; i < connected.Length; i++)
		{
			connected[i].TriggerEnterBehaviour(collider);
		}
	}

	public override void TriggerExitBehaviour(Collider collider)
	{
		base.TriggerExitBehaviour(collider);
		AIM_CrashableObject[] connected = this.connectedCrashable;
		for (int i = 0; i < connected.Length; i++)
		{
			connected[i].TriggerExitBehaviour(collider);
		}
	}

	public AIM_CrashableObject[] connectedCrashable;
}
