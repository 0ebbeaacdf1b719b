using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Audio.ManagerAudio;

public class UINewCarToast: Toast, IPointerClickHandler, IEventSystemHandler
{
	public Image spCar;

	private CarID carID = CarID.none;

	/// <summary>
	/// The car of the last unlock heard, on the HUD or off it.
	/// </summary>
	private CarID lastCarUnlocked = CarID.none;

	private UIHUD Hud => ((GameScreenHandler)ScreenHandler.instance).hud;

	protected override void OnHUDShow()
	{
		// Subscribes while the HUD is shown; OnEnable subscribes too when the HUD is current, so
		// both paths run their own subscription.
		CarInfo_DAO.CarUnlocked += OnNewCarUnlocked;
		// An unlock that happened away from the HUD is replayed once here, then forgotten.
		if (carID != CarID.none)
		{
			// Forgotten before the replay, whose Show comes back here.
			CarID kept = carID;
			carID = CarID.none;
			OnNewCarUnlocked(kept);
		}
	}

	protected override void OnHUDHide()
	{
		CarInfo_DAO.CarUnlocked -= OnNewCarUnlocked;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		Panel.PanelShowed += OnHUDShowed;
		if (Panel.actualPanel == Hud)
		{
			CarInfo_DAO.CarUnlocked += OnNewCarUnlocked;
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		Panel.PanelShowed -= OnHUDShowed;
		CarInfo_DAO.CarUnlocked -= OnNewCarUnlocked;
	}

	/// <summary>
	/// The HUD shown again replays the car kept while off it.
	/// </summary>
	private void OnHUDShowed(Panel panel, bool show)
	{
		if (show && panel == Hud && carID != CarID.none)
		{
			CarID kept = carID;
			carID = CarID.none;
			OnNewCarUnlocked(kept);
		}
	}

	private void OnNewCarUnlocked(CarID carID)
	{
		this.lastCarUnlocked = carID;
		if (Panel.actualPanel == Hud)
		{
			BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.NewCarUnlocked);
			Show();
		}
		else
		{
			// Only the latest unlock is kept; earlier ones seen off the HUD are lost.
			this.carID = carID;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (Panel.actualPanel == Hud)
		{
			BackButton.Instance.AddActionAndCheck(delegate
			{
				UIShowVehicleToUnlock showVehicle = FindObjectOfType<UIShowVehicleToUnlock>();
				if (showVehicle != null)
				{
					// Uses the last unlocked car, not the car kept while off the HUD.
					showVehicle.Init(this.lastCarUnlocked);
					Hide();
					Hud.Hide();
				}
			});
		}
	}
}
