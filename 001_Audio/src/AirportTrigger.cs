using System.Collections;
using EVP;
using UnityEngine;

/// <summary>
/// Counts how many sender triggers the vehicle is inside.
/// </summary>
public class AirportTrigger : MonoBehaviour
{
	public void AddTrigger(VehicleController vc)
	{
	}

	/// <summary>
	/// Coroutine that gets the count captured at the time it starts.
	/// </summary>
	private IEnumerator CheckTriggerOut(int lastNumTriggerInside)
	{
		yield return null;
	}

	private void OutTrigger()
	{
	}

	public void RemoveTrigger()
	{
	}

	private void InTrigger(VehicleController vc)
	{
	}

	public int numTriggersInside;

	private VehicleController vehicle;
}
