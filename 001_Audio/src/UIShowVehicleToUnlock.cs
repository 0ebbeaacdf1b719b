/*
 * Opens the garage on a given car. Init loads the main menu and garage menu scenes together, and
 * each scene-load event raises a counter. When both have arrived, it sorts the garage around the
 * car, finds the UIGarage and waits for the cars panel to finish showing. It then selects and
 * focuses that car and raises ShowVehicleFinished. The subscriptions are made in Awake and removed
 * in OnDisable.
 */
using System;
using BrireVio.Events;
using UnityEngine;

public class UIShowVehicleToUnlock : MonoBehaviour
{
	public Action ShowVehicleFinished;

	private CarID carID;

	private UIGarage garage;

	private int numScenesLoaded;

	private void Awake()
	{
		Subscriptions.GarageSceneLoadFinished.Subscribe(new Action<Scenes>(this.OnGarageMenuLoaded));
		Subscriptions.MainMenusSceneLoadFinished.Subscribe(new Action<Scenes>(this.OnLV01MainLoaded));
	}

	private void OnDisable()
	{
		Subscriptions.GarageSceneLoadFinished.Unsubscribe(new Action<Scenes>(this.OnGarageMenuLoaded));
		Subscriptions.MainMenusSceneLoadFinished.Unsubscribe(new Action<Scenes>(this.OnLV01MainLoaded));
	}

	public void Init(CarID carID)
	{
		// The garage menus: the main menu scene with the garage menu over it.
		ManagerScenes.Instance.LoadMultipleScenes(Scenes.LV_01Main, Scenes.LA_01_GarageMenu_01);
		this.carID = carID;
	}

	private void OnLV01MainLoaded(Scenes _scene)
	{
		this.numScenesLoaded++;
		this.AllScenesLoaded();
	}

	private void OnGarageMenuLoaded(Scenes _scene)
	{
		this.numScenesLoaded++;
		this.AllScenesLoaded();
	}

	private void AllScenesLoaded()
	{
		// Exactly 2 means one event from each scene; the counter is never reset here, so any load
		// after the second does nothing.
		if (this.numScenesLoaded == 2)
		{
			UIGarage.CustomSort(1, this.carID);
			this.garage = UnityEngine.Object.FindObjectOfType<UIGarage>();
			this.garage.OnPanelTransitionFinished += this.GarageReady;
		}
	}

	private void GarageReady(Panel panel, bool showed)
	{
		if (panel == this.garage.panelCars && showed)
		{
			// Unhooks first, so later panel transitions do not select the car again.
			this.garage.OnPanelTransitionFinished -= this.GarageReady;
			// FindIndex gives -1 when the car is not in the list, and that value is passed on
			// unchanged.
			int carTableIndex = ManagerCarInfo.Instance.carInfoList.FindIndex((CarInfo x) => x.carID == this.carID);
			this.garage.panelCars.SelectIndex(carTableIndex);
			this.garage.panelCars.SetFocusOnElement();
            if (this.ShowVehicleFinished != null)
            {
                this.ShowVehicleFinished();
            }
        }
	}
}
