/*
 * Spins the rigidbody about the world Y axis by adding an impulse torque every physics step,
 * scaled by speed and Time.deltaTime, which gives the fixed step inside FixedUpdate.
 */
using UnityEngine;

public class RotateRigidbody : MonoBehaviour
{
	private void Start()
	{
		this.mRigidbody = base.GetComponent<Rigidbody>();
	}

	private void FixedUpdate()
	{
		this.rotateVector = new Vector3(0f, this.speed * Time.deltaTime, 0f);
		this.mRigidbody.AddTorque(this.rotateVector, ForceMode.Impulse);
	}

	private Rigidbody mRigidbody;

	public float speed;

	private Vector3 rotateVector;
}
