using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy-a-lap popup: while it offers a lap, the back key presses its back button.
/// </summary>
public class BuyLapPopup : Singleton<BuyLapPopup>
{
	public enum LapState
	{
		None,
		CanBuy
	}

	public LapState currentPopup;

	public Button backButton;
}
