using UnityEngine;

/// <summary>
/// The answers the game's dialogs give.
/// </summary>
public static class Actions
{
	/// <summary>
	/// Closes the dialog and takes the player to the garage at the car.
	/// </summary>
	public static void ChangeAndShowBike(CarID carID)
	{
		BackFromDialog();
		Object.FindObjectOfType<UIShowVehicleToUnlock>().Init(carID);
	}

	/// <summary>
	/// Closes the dialog shown last.
	/// </summary>
	public static void BackFromDialog()
	{
		Panel.actualPanel.Hide();
	}
}
