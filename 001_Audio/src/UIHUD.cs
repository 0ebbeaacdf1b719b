/*
 * Runs the in-race HUD. Buttons and steering controls forward input to the current car input, the
 * back key opens the pause panel, and the daily reward button leads to the daily reward panel or
 * the store. The car input arrives from ActionPhaseLogic through NewCarInput, and each change of
 * car input or control setting rebinds the steering controls. Driving aids are flipped on the car
 * and in the saved profile together, and the three toggles mirror the profile.
 */
using System.Collections;
using Audio.ManagerAudio;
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
	/// The scene's screen handler, which holds the HUD, the pause and the store.
	/// </summary>
	private GameScreenHandler screenHandler => (GameScreenHandler)ScreenHandler.instance;

	private PlayerInfo_DAO profile => ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;

	public override void Show(bool doInputTransition = true)
	{
		base.Show(doInputTransition);
		// Each show pushes the pause callback again, so the back key on the HUD opens the pause.
		BackButton.Instance.AddAction(GoToPauseCallback);
		CheckAssistControls();
	}

	/// <summary>
	/// Only pushes the pause callback, through the checked path; the pause opens when BackButton
	/// later pops and runs it.
	/// </summary>
	public void GoToPause()
	{
		BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.ButtonClick);
		BackButton.Instance.AddActionAndCheck(GoToPauseCallback);
	}

	private void GoToPauseCallback()
	{
		ManagerSaveGame.Instance.SaveGame();
		screenHandler.playerCashPause.text = profile.totalCurrency.ToString();
		screenHandler.gems_pause.text = ManagerSaveGame.Instance.playerGem.ToString();
		screenHandler.xp_pause.text = ManagerSaveGame.Instance.playerXP.ToString();
		UI_AIM_IngameLog onScreenLog = FindObjectOfType<UI_AIM_IngameLog>();
		if (onScreenLog != null)
		{
			onScreenLog.gameObject.SetActive(value: false);
		}
		ShowPause();
	}

	private void ShowPause()
	{
		Debug.Log("UIHUD==> show Pause.");
		UIChallengeManager.Instance.ShowButtonChallenge();
		// Once more than 3 seconds of play time have passed with more than 80 fire points
		// collected, the fire gift popup is marked as not ended.
		if (Time.time > 3f && ManagerSaveGame.Instance.firePointCollected > 80)
		{
			FireGiftSpawn.Instance.isPopupEnd = false;
		}
		FireGiftSpawn.Instance.FireBlue.SetActive(FireGiftSpawn.Instance.isMaxLevel());
		FireGiftSpawn.Instance.showButtonFireGift.SetActive(value: false);
		UISelectCar.Instance.carSelectInGaraze.buttonFireGift.SetActive(FireGiftSpawn.Instance.CanShowButtonGift());
		screenHandler.pause.Show();
		screenHandler.hud.Hide();
		// The lucky button is shown only while collected fire points are below MAX_FIRE_POINTS,
		// and only if both it and the countdown exist.
		if (FireGiftSpawn.Instance.btPPLucKy != null && FireGiftSpawn.Instance.countDown != null)
		{
			if (ManagerSaveGame.Instance.firePointCollected < FireGiftSpawn.MAX_FIRE_POINTS)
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
		BriteTiaProxy.Instance.managerAudioInstance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.ButtonClick);
		// Without a claimable daily reward the store opens instead; its daily reward page opens
		// 0.2 s of real time later, and the back action is pushed at that point too.
		if (!ManagerRewards.Instance.IsDailyRewardReadyToBeClaimed())
		{
			screenHandler.store.Show();
			CarBackgrounds.Instance.dummyController.Hide();
			CarBackgrounds.Instance.ActiveViewOutLineCar();
			StartCoroutine(GoToStore());
		}
		else
		{
			screenHandler.dailyReward.Show();
			BackButton.Instance.AddActionAndCheck(BackFromPause);
		}
	}

	private IEnumerator GoToStore()
	{
		yield return new WaitForSecondsRealtime(0.2f);
		screenHandler.store.OpenDailyReward();
		BackButton.Instance.AddActionAndCheck(BackFromStoreToPause);
	}

	private void BackFromStoreToPause()
	{
		// The store's daily reward page closes with it, which switches the store back on.
		screenHandler.dailyReward.Hide();
		screenHandler.store.Hide();
		screenHandler.pause.Show();
		// The back key already popped this action; this pops the next one, the pause action pushed
		// on HUD show, when it is still there.
		BackButton.Instance.RemoveTopAction();
	}

	private void BackFromPause()
	{
		screenHandler.dailyReward.Hide();
		screenHandler.pause.Show();
		BackButton.Instance.RemoveTopAction();
	}

	/// <summary>
	/// The steering controls reach the car through their steer events and the car input that
	/// CheckControlType gives them; the action phase hands over each new car input.
	/// </summary>
	public void OnEnable()
	{
		ControlsManager.ControlsChangedEvent += CheckControlType;
		AIM_SteerControl_SteeringWheel.SteeringWheelEvent += Steer_Update;
		AIM_SteerControl_Arrows.SteerArrowsEvent += Steer_Update;
		AIM_SteerControl_Accelerometer.Instance.AccelerometerChanged += Steer_Update;
		_carLoader = ActionPhaseLogic.Instance;
		if (_carLoader != null)
		{
			_carLoader.NewCarInput += CarInputChange;
			CarInputChange(_carLoader.currentCarInput);
		}
	}

	/// <summary>
	/// Unsubscribes from the ActionPhaseLogic kept in OnEnable, even if the instance has changed
	/// since.
	/// </summary>
	public void OnDisable()
	{
		ControlsManager.ControlsChangedEvent -= CheckControlType;
		AIM_SteerControl_SteeringWheel.SteeringWheelEvent -= Steer_Update;
		AIM_SteerControl_Arrows.SteerArrowsEvent -= Steer_Update;
		AIM_SteerControl_Accelerometer.Instance.AccelerometerChanged -= Steer_Update;
		if (_carLoader != null)
		{
			_carLoader.NewCarInput -= CarInputChange;
		}
	}

	/// <summary>
	/// Exactly one of the three controls is enabled, and an unknown control type falls back to
	/// arrows. The car input goes to the enabled wheel or arrows control and the other one is
	/// cleared. For the accelerometer both are cleared, as its steering reaches the car through
	/// Steer_Update. With no car input yet, the bindings are left as they were.
	/// </summary>
	public void CheckControlType()
	{
		controlType = profile.controlType;
		if (controlType == ControlType.Wheel || controlType == ControlType.Arrows || controlType == ControlType.Accelerometer)
		{
			if (controlType == ControlType.Wheel)
			{
				steerControlArrows.EnableSteerControl(false);
				steerControlSteeringWheel.EnableSteerControl(true);
				steerControlAccelerometer.EnableSteerControl(false);
				if (_carInput != null)
				{
					steerControlSteeringWheel.SetCarInput(_carInput);
					steerControlArrows.SetCarInput(null);
				}
			}
			else if (controlType == ControlType.Arrows)
			{
				steerControlArrows.EnableSteerControl(true);
				steerControlSteeringWheel.EnableSteerControl(false);
				steerControlAccelerometer.EnableSteerControl(false);
				if (_carInput != null)
				{
					steerControlArrows.SetCarInput(_carInput);
					steerControlSteeringWheel.SetCarInput(null);
				}
			}
			else if (controlType == ControlType.Accelerometer)
			{
				steerControlArrows.EnableSteerControl(false);
				steerControlSteeringWheel.EnableSteerControl(false);
				steerControlAccelerometer.EnableSteerControl(true);
				if (_carInput != null)
				{
					steerControlSteeringWheel.SetCarInput(null);
					steerControlArrows.SetCarInput(null);
				}
			}
			return;
		}
		steerControlArrows.EnableSteerControl(true);
		steerControlSteeringWheel.EnableSteerControl(false);
		steerControlAccelerometer.EnableSteerControl(false);
		if (_carInput != null)
		{
			steerControlArrows.SetCarInput(_carInput);
			steerControlSteeringWheel.SetCarInput(null);
		}
	}

	/// <summary>
	/// Stores the new car input and rebinds the steering controls to it.
	/// </summary>
	public void CarInputChange(AIM_CarInput carinput)
	{
		_carInput = carinput;
		CheckControlType();
	}

	/// <summary>
	/// Each forwarder below ignores input while no car input is set.
	/// </summary>
	public void Steer_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.Steer_Update(value);
		}
	}

	public void Gas_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.Gas_Update(value);
		}
	}

	public void Brake_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.Brake_Update(value);
		}
	}

	public void HandBrake_Update(float value)
	{
		if (_carInput != null)
		{
			_carInput.HandBrake_Update(value);
		}
	}

	public void ResetClick()
	{
		if (_carInput != null)
		{
			_carInput.RespawnBehaviour();
		}
	}

	public void RepairClick()
	{
		if (_carInput != null)
		{
			_carInput.RepairBehaviour();
		}
	}

	public void ChangeCameraClick()
	{
		if (_carInput != null)
		{
			_carInput.ChangeCamera();
		}
	}

	/// <summary>
	/// The new saved mode is the flip of the old saved mode, worked out before the car toggles.
	/// These toggles need a car input, as _carInput is used without a null check.
	/// </summary>
	public void ToggleABS()
	{
		AIM_CarInput.DrivingAssistsMode mode = Flipped(profile.absMode);
		_carInput.ToggleABS();
		profile.absMode = mode;
		CheckAssistControls();
	}

	public void ToggleTC()
	{
		AIM_CarInput.DrivingAssistsMode mode = Flipped(profile.tcMode);
		_carInput.ToggleTC();
		profile.tcMode = mode;
		CheckAssistControls();
	}

	public void ToggleESP()
	{
		AIM_CarInput.DrivingAssistsMode mode = Flipped(profile.espMode);
		_carInput.ToggleESP();
		profile.espMode = mode;
		CheckAssistControls();
	}

	/// <summary>
	/// Brings the aids to TC on, ABS on and ESP off through the toggles, so car and profile change
	/// together. For example, TC off, ABS default_on and ESP on flips TC to on, leaves ABS alone
	/// and flips ESP to off. The last refresh covers the case where nothing was flipped.
	/// </summary>
	public void ResetAssistControls()
	{
		if (!IsOn(profile.tcMode))
		{
			ToggleTC();
		}
		if (!IsOn(profile.absMode))
		{
			ToggleABS();
		}
		if (IsOn(profile.espMode))
		{
			ToggleESP();
		}
		CheckAssistControls();
	}

	/// <summary>
	/// An aid left at default_on is on; a flip of it turns it off.
	/// </summary>
	private static bool IsOn(AIM_CarInput.DrivingAssistsMode mode)
	{
		return mode != AIM_CarInput.DrivingAssistsMode.off;
	}

	/// <summary>
	/// off becomes on; on and default_on both become off.
	/// </summary>
	private static AIM_CarInput.DrivingAssistsMode Flipped(AIM_CarInput.DrivingAssistsMode mode)
	{
		return IsOn(mode) ? AIM_CarInput.DrivingAssistsMode.off : AIM_CarInput.DrivingAssistsMode.on;
	}

	/// <summary>
	/// The ABS, TC and ESP toggles show the saved aids.
	/// </summary>
	private void CheckAssistControls()
	{
		ABS_Button.isActive = IsOn(profile.absMode);
		TC_Button.isActive = IsOn(profile.tcMode);
		ESP_Button.isActive = IsOn(profile.espMode);
		ABS_Button.Initialize();
		TC_Button.Initialize();
		ESP_Button.Initialize();
	}

	public void LightClick()
	{
		// Toggles the lights of every car input in the scene, not only the HUD's own.
		AIM_CarInput[] carInputs = UnityEngine.Object.FindObjectsOfType<AIM_CarInput>();
		for (int i = 0; i < carInputs.Length; i++)
		{
			carInputs[i].ToggleFrontLights();
		}
	}

	public void DebugChangeDayNight()
	{
		// Moves the day and night cycle on to its next state.
		DayNightManager.NextState();
	}

	/// <summary>
	/// Clears the saved pause fire gift flag, marks the popup ended and hides the garage gift
	/// button when it may no longer show, then follows the daily reward button's path, click sound
	/// included.
	/// </summary>
	public void FireGiftClicked()
	{
		ManagerSaveGame.Instance.showFireGiftInPause = false;
		FireGiftSpawn.Instance.isPopupEnd = true;
		FireGiftSpawn.Instance.CheckFireBlue();
		if (!FireGiftSpawn.Instance.CanShowButtonGift())
		{
			UISelectCar.Instance.carSelectInGaraze.buttonFireGift.SetActive(value: false);
		}
		GoToDailyRewards();
	}
}
