/*
 * Adds its object to ActionPhaseLogic's blueprint toggling from Start until it is destroyed.
 */
using UnityEngine;

public class BluePrintGroup : MonoBehaviour
{
	private void Start()
	{
		ActionPhaseLogic.Instance.AddBluePrintGroup(gameObject);
	}

	private void OnDestroy()
	{
		ActionPhaseLogic.Instance.RemoveBluePrintGroup(gameObject);
	}
}
