/*
 * A popup whose start-up only runs the base Popup's Start.
 */
using UnityEngine;

public class PurchasesRestoredPopup : Popup 
{
	protected override void Start()
	{
		base.Start();
    }

	void Update()
	{
	}
}
