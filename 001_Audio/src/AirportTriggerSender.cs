using EVP;
using UnityEngine;

/// <summary>
/// Forwards collider enter and exit events for vehicles to an AirportTrigger.
/// </summary>
public class AirportTriggerSender : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	private void OnTriggerExit(Collider other)
	{
	}

	/// <summary>
	/// Counts overlapping colliders, because one vehicle can have several.
	/// </summary>
	private int numColliderInside;

	private VehicleController currentVehicle;
}
