using UnityEngine;

public class CarDummyPhysics : MonoBehaviour
{
	/// <summary>
	/// Each wheel pairs a collider with the visuals that follow it.
	/// </summary>
	public DummyWheel[] wheels;

	private void Update()
	{
	}

	public void RepositionWheels()
	{
	}
}
