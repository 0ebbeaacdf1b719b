/*
 * Trigger volume that catches cars on layer 14, stops them, moves them to the nearest of three
 * safe points and has their AI controller turned back on one second later.
 */
using UnityEngine;

public class LifeGuard : MonoBehaviour
{
	private void Start()
	{
		// A missing point is only logged; the component stays active, and ClosestSafePoint would
		// then fail.
		if (this.cityPoint == null || this.airportPoint == null || this.forestPoint == null)
		{
			Debug.LogError("NullReference on " + base.gameObject.name);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// The entering object must carry a Rigidbody and an AICarController, or the GetComponent
		// calls return null.
		if (other.gameObject.layer == 14)
		{
			other.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
			other.gameObject.GetComponent<AICarController>().enabled = false;
			Transform t = this.ClosestSafePoint(other.gameObject.transform.position);
			// The car is placed one unit above the safe point so it is not spawned inside the
			// ground.
			other.gameObject.transform.position = new Vector3(t.position.x, t.position.y + 1f, t.position.z);
			other.gameObject.transform.rotation = t.rotation;
			// The coroutine runs on the car's own controller, so it keeps going independently of
			// this trigger.
			other.gameObject.GetComponent<AICarController>().StartCoroutine(other.gameObject.GetComponent<AICarController>().EnableAIBehaviorAfter(1f));
		}
	}

	private Transform ClosestSafePoint(Vector3 position)
	{
		// The comparisons are strict, so on a tie the earlier point wins: city, then airport, then
		// forest.
		float closestDistance = Vector3.Distance(this.cityPoint.position, position);
		Transform result = this.cityPoint;
		float airportDistance = Vector3.Distance(this.airportPoint.position, position);
		if (airportDistance < closestDistance)
		{
			result = this.airportPoint;
			closestDistance = airportDistance;
		}
		float forestDistance = Vector3.Distance(this.forestPoint.position, position);
		if (forestDistance < closestDistance)
		{
			result = this.forestPoint;
		}
		return result;
	}

	public Transform cityPoint;

	public Transform airportPoint;

	public Transform forestPoint;
}
