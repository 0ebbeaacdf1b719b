/*
 * Counts the colliders of one vehicle inside this trigger and reports to the parent AirportTrigger
 * once, on the first entry and the last exit. A vehicle with three colliders counts 1, 2, 3 on
 * entry and calls AddTrigger only at 1. While a vehicle is counted, other vehicles are ignored.
 */
using EVP;
using UnityEngine;

public class AirportTriggerSender : MonoBehaviour
{
	private void Start()
	{
		airportTrigger = GetComponentInParent<AirportTrigger>();
	}

	private void OnTriggerEnter(Collider other)
	{
		VehicleController vc = other.GetComponentInParent<VehicleController>();
		if (vc == null || (currentVehicle != null && currentVehicle != vc))
		{
			return;
		}
		numColliderInside++;
		if (numColliderInside == 1)
		{
			currentVehicle = vc;
			airportTrigger.AddTrigger(vc);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		VehicleController vc = other.GetComponentInParent<VehicleController>();
		if (vc == null || vc != currentVehicle)
		{
			return;
		}
		numColliderInside--;
		if (numColliderInside == 0)
		{
			currentVehicle = null;
			airportTrigger.RemoveTrigger();
		}
	}

	private int numColliderInside;

	private VehicleController currentVehicle;

	private AirportTrigger airportTrigger;
}
