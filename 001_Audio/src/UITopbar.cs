using System.Text;
using BrireVio.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UITopbar : Topbar
{
	public AspectRatioFitter aspectRatioFitter;
	public Text currencyLabel;

	public Text distanceLabel;
	StringBuilder strDistance;

	public Button btBack;

	Panel lastOpenedPanel;

	PlayerInfo_DAO playerPersistentData;

	/// <summary>
	/// The scene's screen handler, with the pause, the store and the other screens.
	/// </summary>
	GameScreenHandler Screens => (GameScreenHandler)ScreenHandler.instance;

	/// <inheritdoc />
	protected override void Awake ()
	{

		if (!ScreenHandler.instance.currentTopbarPanel)
			ScreenHandler.instance.currentTopbarPanel = this;

		base.Awake ();
	}

	/// <inheritdoc />
	protected override void Start()
	{

		base.Start();

		//Create string builder for distance
		this.strDistance = new StringBuilder();

		//Create player info DAO
		this.playerPersistentData = new PlayerInfo_DAO();

		//Set the ratio of the background dependent on the target ratio
		//And make adjustments to the anchors
		ManagerTargetRatio managerTargetRatio = ManagerTargetRatio.GetInstance();
		float cameraAspectRatio = managerTargetRatio.GetCameraAspectRatio();
		this.aspectRatioFitter.aspectRatio = managerTargetRatio.GetScreenRatio();
		Canvas.ForceUpdateCanvases();

		RectTransform rect1 = this.transform.GetChild(1).gameObject.GetComponent<RectTransform>();
		Vector2 size1 = rect1.sizeDelta;
		Vector2 anchorMin1 = rect1.anchorMin;
		Vector2 anchorMax1 = rect1.anchorMax;;
		Vector2 offsetMin1 = rect1.offsetMin;
		Vector2 offsetMax1 = rect1.offsetMax;
		anchorMin1.x /= cameraAspectRatio;
		anchorMax1.x /= cameraAspectRatio;
		offsetMin1.x = 0;
		offsetMax1.x = 0;
		rect1.anchorMin = anchorMin1;
		rect1.anchorMax = anchorMax1;
		rect1.offsetMin = offsetMin1;
		rect1.offsetMax = offsetMax1;
		rect1.sizeDelta = size1;

		RectTransform rect2 = this.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<RectTransform>();
		Vector2 size2 = rect2.sizeDelta;
		Vector2 anchorMin2 = rect2.anchorMin;
		Vector2 anchorMax2 = rect2.anchorMax;
		Vector2 offsetMin2 = rect2.offsetMin;
		Vector2 offsetMax2 = rect2.offsetMax;
		anchorMin2.x /= cameraAspectRatio;
		anchorMax2.x /= cameraAspectRatio;
		offsetMin2.x = 0;
		offsetMax2.x = 0;
		rect2.anchorMin = anchorMin2;
		rect2.anchorMax = anchorMax2;
		rect2.offsetMin = offsetMin2;
		rect2.offsetMax = offsetMax2;
		rect2.sizeDelta = size2;

		RectTransform rect3 = this.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.GetComponent<RectTransform>();
		Vector2 size3 = rect3.sizeDelta;
		Vector2 anchorMin3 = rect3.anchorMin;
		Vector2 anchorMax3 = rect3.anchorMax;
		Vector2 offsetMin3 = rect3.offsetMin;
		Vector2 offsetMax3 = rect3.offsetMax;
		anchorMin3.x /= cameraAspectRatio;
		anchorMax3.x /= cameraAspectRatio;
		offsetMin3.x = 0;
		offsetMax3.x = 0;
		rect3.anchorMin = anchorMin3;
		rect3.anchorMax = anchorMax3;
		rect3.offsetMin = offsetMin3;
		rect3.offsetMax = offsetMax3;
		rect3.sizeDelta = size3;

		RectTransform rect4 = distanceLabel.transform.parent.gameObject.GetComponent<RectTransform>();
		Vector2 size4 = rect4.sizeDelta;
		Vector2 anchorMin4 = rect4.anchorMin;
		Vector2 anchorMax4 = rect4.anchorMax;
		Vector2 offsetMin4 = rect4.offsetMin;
		Vector2 offsetMax4 = rect4.offsetMax;
		anchorMin4.x /= cameraAspectRatio;
		anchorMax4.x /= cameraAspectRatio;
		offsetMin4.x = 0;
		offsetMax4.x = 0;
		rect4.anchorMin = anchorMin4;
		rect4.anchorMax = anchorMax4;
		rect4.offsetMin = offsetMin4;
		rect4.offsetMax = offsetMax4;
		rect4.sizeDelta = size4;

		Canvas.ForceUpdateCanvases();

		//Initialize the distance from the playerPersistentData
		this.OnDistanceUpdated(this.playerPersistentData.totalMetersDriven);

		//Initialize the currency from the playerInfoPersistentData
		this.currencyLabel.text = this.playerPersistentData.totalCurrency + " " + IDCarUtils.currency;
	}

	/// <summary>
	/// The distance follows the player's unit system while the bar is shown.
	/// </summary>
	void OnUnitSystemChanged(UnitSystem unitSystem)
	{
		this.OnDistanceUpdated(this.playerPersistentData.totalMetersDriven);
	}
	void OnDisable()
	{
		//Remove the event from the units manager
		ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.UnitSystemChanged -= this.OnUnitSystemChanged;
	}
	/// <inheritdoc />
	public override void Show(bool doInputTransition = true)
	{
		base.Show(doInputTransition);

		//Subscribe to the units manager event fired when the unit system changes
		ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.UnitSystemChanged += this.OnUnitSystemChanged;
	}

	/// <inheritdoc />
	public override void Hide()
	{

		base.Hide();

		//Remove the event from the units manager
		ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData.UnitSystemChanged -= this.OnUnitSystemChanged;
	}


	public void GoToStore()
	{
		#if UNITY_ANDROID
			this._GoToStore();
		#endif
	}

	void _GoToStore()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			if (ScreenHandler.instance.InputIsBlocked()) return;

			if (Screens.pause.IsShowed())
			{
				lastOpenedPanel = Panel.actualPanel;
				Screens.store.Show();
			}
			else
			{
				lastOpenedPanel = null;
				//Go to store screen
				Screens.GoToStore();
			}
		#endif
	}

	void BackFromStarterPack()
	{
		#if UNITY_ANDROID
			Screens.pause.Show();
		#endif
	}

	public void BackFromStore()
	{
		#if ELRALIO
		#elif UNITY_ANDROID
			Screens.store.Hide();
			if (lastOpenedPanel != null)
			{
				lastOpenedPanel.Show();
			}
			else
			{
				ActionPhaseLogic.Instance.ResumePause();
			}
		#endif
	}

	public void GoToCheats()
	{
		#if UNITY_ANDROID
			if (ScreenHandler.instance.InputIsBlocked()) return;

			if (Screens.pause.IsShowed())
			{
				lastOpenedPanel = Panel.actualPanel;
				GetComponent<AudioSource>().Play();
				//Go to cheats panel
				Screens.cheats.Show();
			}
			else
			{
				lastOpenedPanel = null;
				GetComponent<AudioSource>().Play();
				//Go to cheats screen
				ActionPhaseLogic.Instance.PauseGame();
				Screens.cheats.Show();
			}
		#endif
	}

	public void BackFromCheats()
	{
		#if UNITY_ANDROID
			Screens.cheats.Hide();
			if (lastOpenedPanel != null)
			{
				lastOpenedPanel.Show();
			}
			else
			{
				ActionPhaseLogic.Instance.ResumePause();
			}
		#endif
	}

	public void GoToBundle()
	{
		#if UNITY_ANDROID
			if (Screens.pause.IsShowed())
			{
				lastOpenedPanel = Panel.actualPanel;
				GetComponent<AudioSource>().Play();
				//Go to bundle panel
				Screens.bundleScreen.Show();
			}
			else
			{
				lastOpenedPanel = null;
				GetComponent<AudioSource>().Play();
				//Go to bundle screen
				ActionPhaseLogic.Instance.PauseGame();
				Screens.bundleScreen.Show();
			}
		#endif
	}

	public void BackFromBundle()
	{
		#if UNITY_ANDROID
			Screens.bundleScreen.Hide();
			if (lastOpenedPanel != null)
			{
				lastOpenedPanel.Show();
			}
			else
			{
				ActionPhaseLogic.Instance.ResumePause();
			}
		#endif
	}

	/// <summary>
	/// Event fired when the distance is updated. Updates the distance label
	/// </summary>
	public void OnDistanceUpdated(float distance)
	{
		//Human readable distance
		this.strDistance.Clear();

		if (IDCarUtils.FEET())
		{
			//Round up distance to an integer
			int roundDistance = (int)distance;

			//Divide it in two parts, the high end side and the low end side
			int lowEnd = roundDistance % 1000;
			int highEnd = (roundDistance - lowEnd) / 1000;

			//Append it to the string builder
			this.strDistance.Append(highEnd);

			//Append the dot to the string builder
			this.strDistance.Append(".");

			//Append leading zeros
			if (lowEnd == 0)
			{
				this.strDistance.Append("00");
			}
			else if (lowEnd < 10)
			{
				this.strDistance.Append("00");
			}
			else if (lowEnd < 100)
			{
				this.strDistance.Append("0");
			}

			this.strDistance.Append(lowEnd);

			//Append the unit to the string builder
			this.strDistance.Append(" Km");
		}
		else
		{
			distance = (float)System.Math.Round(Conversor.FromMetersToMiles(distance), 3);
			this.strDistance.Append(distance);
			this.strDistance.Append(" ");
			this.strDistance.Append(IDCarUtils.metric);
		}

		//Last but not least. Set the text of the label
		this.distanceLabel.text = this.strDistance.ToString();
	}
	/// <summary>
	/// Event called when the currency of the player is updated. Updates the currency label
	/// </summary>
	/// <param name="quantity"></param>
	public void OnCurrencyUpdated(int quantity)
	{
		this.currencyLabel.text = quantity + " " + IDCarUtils.currency;
	}
	public void FireGiftClicked() {
	}

}
