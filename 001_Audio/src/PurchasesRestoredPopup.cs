using UnityEngine;

/// <summary>
/// Popup with no own behaviour beyond the base class.
/// </summary>
public class PurchasesRestoredPopup : Popup 
{
	void Start()
	{
    }

	void Update()
	{
	}
}
