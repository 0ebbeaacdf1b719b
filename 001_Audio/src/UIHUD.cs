using System.Collections;
using UnityEngine;

public class UIHUD: Panel
{
	private AIM_CarInput _carInput;

	private ActionPhaseLogic _carLoader;

	private ControlType controlType;

	public AIM_SteerControl_Arrows steerControlArrows;

	public AIM_SteerControl_SteeringWheel steerControlSteeringWheel;

	public AIM_SteerControl_Accelerometer steerControlAccelerometer;

	public CustomToggle ABS_Button;

	public CustomToggle TC_Button;

	public CustomToggle ESP_Button;

	/// <summary>
	/// Every Show pushes the pause action, so the back key opens pause while driving.
	/// </summary>
	public override void Show(bool doInputTransition = true)
	{
		base.Show(doInputTransition);
		BackButton.Instance.AddAction(GoToPauseCallback);
	}

	public void GoToPause()
	{
		FirebaseAnalyticKey.PlayScene_Pause_Click.LogEvent();
		UIManager.Instance.soundButtonClick.Play();
		// Pushes and then immediately runs nothing; the pause opens only when the back key pops
		// this action.
		BackButton.Instance.AddActionAndCheck(GoToPauseCallback);
	}

	private void GoToPauseCallback()
	{
		ManagerSaveGame.Instance.SaveGame();
		UIManager.Instance.playerCashPause.value = SaveManager.Instance.playerCash;
		UIManager.Instance.gems_pause.value = SaveManager.Instance.playerGem;
		UIManager.Instance.xp_pause.value = SaveManager.Instance.playerXP;
		if (OnScreenLog.Instance != null)
		{
			OnScreenLog.Instance.gameObject.SetActive(value: false);
		}
		ShowPause();
	}

	private void ShowPause()
	{
		Debug.Log("UIHUD==> show Pause.");
		UIChallengeManager.Instance.ShowButtonChallenge();
		// Time.time > 3 keeps a pause right after scene start from resetting the popup flag.
		if (Time.time > 3f && SaveManager.Instance.firePointCollected > 80)
		{
			FireGiftSpawn.Instance.isPopupEnd = false;
		}
		FireGiftSpawn.Instance.FireBlue.SetActive(FireGiftSpawn.Instance.isMaxLevel());
		FireGiftSpawn.Instance.showButtonFireGift.SetActive(value: false);
		UISelectCar.Instance.carSelectInGaraze.buttonFireGift.SetActive(FireGiftSpawn.Instance.CanShowButtonGift());
		UIManager.Instance.ShowPanel(UIManager.Instance.panelPause);
		UIManager.Instance.HidePanel(1f, UIManager.Instance.panelHud);
		if (FireGiftSpawn.Instance.btPPLucKy != null && FireGiftSpawn.Instance.countDown != null)
		{
			if (SaveManager.Instance.firePointCollected < 100)
			{
				FireGiftSpawn.Instance.btPPLucKy.gameObject.SetActive(value: true);
			}
			else
			{
				FireGiftSpawn.Instance.btPPLucKy.gameObject.SetActive(value: false);
			}
		}
	}

	public void GoToDailyRewards()
	{
		FirebaseAnalyticKey.PlayScene_Pause_DailyReward_Click.LogEvent();
		UIManager.Instance.soundButtonClick.Play();
		if (SaveManager.Instance.HasCollectedDailyReward())
		{
			// A reward already taken today sends the player to the store's daily reward page
			// instead of the rewards panel.
			UIManager.Instance.ShowPanel(UIManager.Instance.panelStore);
			CarBackgrounds.Instance.dummyController.Hide();
			CarBackgrounds.Instance.ActiveViewOutLineCar();
			StartCoroutine(GoToStore());
		}
		else
		{
			UIManager.Instance.ShowPanel(UIManager.Instance.panelDailyRewards);
			BackButton.Instance.AddActionAndCheck(BackFromPause);
		}
	}

	private IEnumerator GoToStore()
	{
		// Realtime wait, so it still elapses when the game is paused with timeScale 0; it gives
		// the store panel time to show before switching its page.
		yield return new WaitForSecondsRealtime(0.2f);
		UIStore.Instance.GoDailyReward();
		BackButton.Instance.AddActionAndCheck(BackFromStoreToPause);
	}

	private void BackFromStoreToPause()
	{
		UIManager.Instance.panelStore.Hide();
		UIManager.Instance.panelPause.Show();
		// The back key already popped this action, so this pops the next one, the pause action
		// pushed on HUD show.
		BackButton.Instance.actionsStack.Pop();
	}

	private void BackFromPause()
	{
		UIManager.Instance.panelDailyRewards.Hide();
		UIManager.Instance.panelPause.Show();
		BackButton.Instance.actionsStack.Pop();
	}

	public void OnEnable()
	{
		ControlsManager.ControlsChangedEvent += CheckControlType;
		AIM_SteerControl_SteeringWheel.SteeringWheelEvent += Steer_Update;
		AIM_SteerControl_Arrows.SteerArrowsEvent += Steer_Update;
		AIM_SteerControl_Accelerometer.Instance.AccelerometerChanged += Steer_Update;
	}

	public void OnDisable()
	{
		ControlsManager.ControlsChangedEvent -= CheckControlType;
		AIM_SteerControl_SteeringWheel.SteeringWheelEvent -= Steer_Update;
		AIM_SteerControl_Arrows.SteerArrowsEvent -= Steer_Update;
		AIM_SteerControl_Accelerometer.Instance.AccelerometerChanged -= Steer_Update;
	}

	/// <summary>
	/// An unset control type (the enum default) falls through to the arrows layout at the end.
	/// </summary>
	public void CheckControlType()
	{
		if (controlType != default(ControlType))
		{
			if (controlType == ControlType.Wheel)
			{
				steerControlArrows.Hide();
				steerControlSteeringWheel.Show();
				steerControlAccelerometer.Hide();
				if (_carInput != null)
				{
					steerControlSteeringWheel.SetCarInput(_carInput);
					steerControlArrows.SetCarInput(null);
				}
			}
			else if (controlType == ControlType.Arrows)
			{
				steerControlArrows.Show();
				steerControlSteeringWheel.Hide();
				steerControlAccelerometer.Hide();
				if (_carInput != null)
				{
					steerControlArrows.SetCarInput(_carInput);
					steerControlSteeringWheel.SetCarInput(null);
				}
			}
			else if (controlType == ControlType.Accelerometer)
			{
				steerControlArrows.Hide();
				steerControlSteeringWheel.Hide();
				steerControlAccelerometer.Show();
				if (_carInput != null)
				{
					// In accelerometer mode neither on-screen control drives the car; steering
					// comes through the AccelerometerChanged event.
					steerControlSteeringWheel.SetCarInput(null);
					steerControlArrows.SetCarInput(null);
				}
			}
			return;
		}
		steerControlArrows.Show();
		steerControlSteeringWheel.Hide();
		steerControlAccelerometer.Hide();
		if (_carInput != null)
		{
			steerControlArrows.SetCarInput(_carInput);
			steerControlSteeringWheel.SetCarInput(null);
		}
	}

	public void CarInputChange(AIM_CarInput carinput)
	{
		_carInput = carinput;
	}

	public void Steer_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.steer = value;
		}
	}

	public void Gas_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.accel = value;
		}
	}

	public void Brake_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.brake = value;
		}
	}

	public void HandBrake_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.handbrake = value;
		}
	}

	public void ResetClick()
	{
		if (_carLoader != null)
		{
			_carLoader.btReset.Click();
		}
	}

	public void RepairClick()
	{
		if (_carLoader != null)
		{
			_carLoader.btRepair.Click();
		}
	}

	public void ChangeCameraClick()
	{
		if (_carLoader != null)
		{
			_carLoader.btChangeCamera.Click();
		}
	}

	public void ToggleABS()
	{
		CameraController.Instance.cam.isABSEnabled = !CameraController.Instance.cam.isABSEnabled;
		SaveManager.Instance.StateABS = CameraController.Instance.cam.isABSEnabled;
		CheckAssistControls.Instance.ChangeStateButtonAssistControls();
	}

	public void ToggleTC()
	{
		// Needs a car input set through CarInputChange; with none this throws.
		_carInput.tractionControl = !_carInput.tractionControl;
		SaveManager.Instance.StateTC = _carInput.tractionControl;
		CheckAssistControls.Instance.ChangeStateButtonAssistControls();
	}

	public void ToggleESP()
	{
		CameraController.Instance.cam.isESPEnabled = !CameraController.Instance.cam.isESPEnabled;
		SaveManager.Instance.StateESP = CameraController.Instance.cam.isESPEnabled;
		CheckAssistControls.Instance.ChangeStateButtonAssistControls();
	}

	public void ResetAssistControls()
	{
		// Defaults are TC and ABS on, ESP off, saved along with the live state.
		SaveManager.Instance.StateTC = (_carInput.tractionControl = true);
		SaveManager.Instance.StateABS = (CameraController.Instance.cam.isABSEnabled = true);
		SaveManager.Instance.StateESP = (CameraController.Instance.cam.isESPEnabled = false);
		CheckAssistControls.Instance.ChangeStateButtonAssistControls();
	}

	public void LightClick()
	{
		Lights[] array = UnityEngine.Object.FindObjectsOfType<Lights>();
		for (int i = 0; i < array.Length; i++)
		{
			array[i].GetComponent<Lights>().PlayerToggleLights();
		}
	}

	public void DebugChangeDayNight()
	{
		// Flips between full day and night: a blend of 0.5 or less becomes 1, anything else 0.
		GameController.Instance.environmentBlend = ((GameController.Instance.environmentBlend <= 0.5f) ? 1 : 0);
		GameController.Instance.UpdateSkybox();
	}

	public void FireGiftClicked()
	{
		SaveManager.Instance.showFireGiftInPause = false;
		FireGiftSpawn.Instance.isPopupEnd = true;
		FireGiftSpawn.Instance.CheckFireBlue();
		if (!FireGiftSpawn.Instance.CanShowButtonGift())
		{
			UISelectCar.Instance.carSelectInGaraze.buttonFireGift.SetActive(value: false);
		}
		GoToDailyRewards();
	}
}
