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
		numTriggersInside++;
		InTrigger(vc);
	}

	/// <summary>
	/// Coroutine that gets the count captured at the time it starts.
	/// </summary>
	private IEnumerator CheckTriggerOut(int lastNumTriggerInside)
	{
		yield return null;
		// Leaving one sender for the next one in the same frame keeps the vehicle inside.
		if (lastNumTriggerInside == 0 && numTriggersInside == 0)
		{
			OutTrigger();
		}
	}

	private void OutTrigger()
	{
		vehicle = null;
	}

	public void RemoveTrigger()
	{
		numTriggersInside--;
		StartCoroutine(CheckTriggerOut(numTriggersInside));
	}

	private void InTrigger(VehicleController vc)
	{
		vehicle = vc;
	}

	public int numTriggersInside;

	private VehicleController vehicle;
}
