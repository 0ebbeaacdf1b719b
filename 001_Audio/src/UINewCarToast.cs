using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UINewCarToast: Toast, IPointerClickHandler, IEventSystemHandler
{
	public Image spCar;

	private CarID carID;

	protected override void OnHUDShow()
	{
		Show();
		// Subscribes while the HUD is shown; OnEnable subscribes too when the HUD is current, so
		// both paths run their own subscription.
		NewCarNotify.NewCarUnlocked += OnNewCarUnlocked;
		// An unlock that happened away from the HUD is replayed once here, then forgotten.
		if (carID != CarID.None)
		{
			OnNewCarUnlocked(carID);
			carID = CarID.None;
		}
	}

	protected override void OnHUDHide()
	{
		Hide();
		NewCarNotify.NewCarUnlocked -= OnNewCarUnlocked;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		if (UIManager.Instance.IsCurrentPanel(UIManager.Instance.panelHud))
		{
			NewCarNotify.NewCarUnlocked += OnNewCarUnlocked;
		}
	}

	public override void OnDisable()
	{
		base.OnDisable();
		NewCarNotify.NewCarUnlocked -= OnNewCarUnlocked;
	}

	private void OnNewCarUnlocked(CarID carID)
	{
		if (UIManager.Instance.IsCurrentPanel(UIManager.Instance.panelHud))
		{
			AudioController.RequestAudio("NewCarUnlocked");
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
					// Uses the last unlocked car from NewCarNotify, not the car this toast
					// received.
					CarID carID = CarStats.jsonPathByBuilID[NewCarNotify.IdLastCarUnlocked];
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
