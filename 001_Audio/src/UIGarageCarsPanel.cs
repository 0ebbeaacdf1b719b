using UnityEngine;

/// <summary>
/// The garage's car panel: one element per car of ManagerCarInfo.carInfoList.
/// </summary>
public class UIGarageCarsPanel : Panel
{
	public int selectedIndex = -1;

	public int focusedIndex = -1;

	/// <summary>
	/// Selects the car at index in ManagerCarInfo.carInfoList as the player's car.
	/// </summary>
	public void SelectIndex(int index)
	{
		this.selectedIndex = index;
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.selectedCar = ManagerCarInfo.Instance.carInfoList[index].carID;
	}

	public void SetFocusOnElement()
	{
		this.focusedIndex = this.selectedIndex;
	}
}
