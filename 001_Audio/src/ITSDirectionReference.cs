/*
 * Draws a one-unit editor gizmo line along the object's forward axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class ITSDirectionReference : MonoBehaviour
{
	void OnDrawGizmos()
	{
		Gizmos.DrawLine(this.transform.position, this.transform.position + this.transform.TransformDirection(Vector3.forward) * 1);
	}
}
