/*
 * Hides the linked garage door's interior whenever a Player-tagged object leaves this trigger, and
 * does nothing when no door is linked.
 */
using UnityEngine;

public class AIM_HideGarageInteriorTrigger : MonoBehaviour
{
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			this.HideGarageInterior();
		}
	}

	public void HideGarageInterior()
	{
		if (this.exteriorDoorBehaviour != null)
		{
			this.exteriorDoorBehaviour.ShowGarageInterior(false);
		}
	}

	public AIM_ExteriorPaintPGarage_Door exteriorDoorBehaviour;
}
