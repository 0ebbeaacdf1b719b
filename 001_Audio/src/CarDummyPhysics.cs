/*
 * Each frame, moves every listed wheel's visuals to its wheel collider's current pose.
 */
using UnityEngine;

public class CarDummyPhysics : MonoBehaviour
{
	public DummyWheel[] wheels;

	private void Update()
	{
		this.RepositionWheels();
	}

	public void RepositionWheels()
	{
		for (int i = 0; i < this.wheels.Length; i++)
		{
			this.wheels[i].RepositionWheel();
		}
	}
}
