/*
 * Draws editor gizmos for wheel size. A capsule collider on the same object gets a green axis line
 * and blue spheres at both ends. Without one, a wheel collider gets a red sphere of its radius.
 */
using UnityEngine;
using UnityEngine.UI;

public class ITSWheelSize : MonoBehaviour
{
	void OnDrawGizmos()
	{
		CapsuleCollider possibleCapsule = this.transform.GetComponent<CapsuleCollider>();
		if (possibleCapsule != null)
		{
			Gizmos.color = Color.green;
			// The ends sit height / 2 along the transform's up axis, so a height of 1 places them
			// at ±0.5. The spheres use the capsule radius.
			Gizmos.DrawLine(possibleCapsule.transform.position - possibleCapsule.transform.TransformDirection(Vector3.up) * possibleCapsule.height / 2f, possibleCapsule.transform.position +
				possibleCapsule.transform.TransformDirection(Vector3.up) * possibleCapsule.height / 2f);
			Gizmos.color = Color.blue;
			Gizmos.DrawWireSphere(possibleCapsule.transform.position - possibleCapsule.transform.TransformDirection(Vector3.up) * possibleCapsule.height / 2f, possibleCapsule.radius);
			Gizmos.DrawWireSphere(possibleCapsule.transform.position + possibleCapsule.transform.TransformDirection(Vector3.up) * possibleCapsule.height / 2f, possibleCapsule.radius);
		}
		else
		{
			WheelCollider possibleWheelCollider = this.transform.GetComponent<WheelCollider>();
			if (possibleWheelCollider != null)
			{
				Gizmos.color = Color.red;
				Gizmos.DrawWireSphere(possibleWheelCollider.transform.position, possibleWheelCollider.radius);
			}
		}
	}
}
