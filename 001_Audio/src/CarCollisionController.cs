/*
 * Forwards this body's collision enter, stay and exit events to a CarParticles component on the
 * same object, found once at Start.
 */
using UnityEngine;

public class CarCollisionController : MonoBehaviour
{
	private void Start()
	{
		this.carParticles = base.GetComponent<CarParticles>();
	}

	private void OnCollisionEnter(Collision collision)
	{
		// The field is null when the object has no CarParticles, and then each handler does
		// nothing.
		if (this.carParticles != null)
		{
			this.carParticles.CollisionEnter(collision);
		}
	}

	private void OnCollisionStay(Collision collision)
	{
		if (this.carParticles != null)
		{
			this.carParticles.CollisionStay(collision);
		}
	}

	private void OnCollisionExit(Collision collision)
	{
		if (this.carParticles != null)
		{
			this.carParticles.CollisionExit(collision);
		}
	}

	private CarParticles carParticles;
}
