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
		if (UIManager.Instance.IsCurrentPanel(UIManager.Instance.panelHud))
		{
			CarInfo_DAO.CarUnlocked += OnNewCarUnlocked;
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		CarInfo_DAO.CarUnlocked -= OnNewCarUnlocked;
	}

	private void OnNewCarUnlocked(CarID carID)
	{
		this.lastCarUnlocked = carID;
		if (UIManager.Instance.IsCurrentPanel(UIManager.Instance.panelHud))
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
		if (UIManager.Instance.IsCurrentPanel(UIManager.Instance.panelHud))
		{
			BackButton.Instance.AddActionAndCheck(delegate
			{
				if (UIGaraze.Instance != null)
				{
					// Uses the last unlocked car, not the car kept while off the HUD.
					CarID carID = this.lastCarUnlocked;
					switch (carID)
					{
					case CarID.OremA_500:
						UIOremA500Intro.Instance.Show();
						break;
					case CarID.OremP_82p:
						UIOremP82PIntro.Instance.Show();
						break;
					case CarID.Whelen_Engineering_AV2:
						UIWhelenEngineeringAVIntro.Instance.Show();
						break;
					default:
						UIGaraze.Instance.ChoiceCar(carID);
						break;
					}
					Hide();
					UIManager.Instance.HidePanel(1f, UIManager.Instance.panelHud);
				}
			});
		}
	}
}
