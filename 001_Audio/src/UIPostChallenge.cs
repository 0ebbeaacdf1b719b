/*
 * Results panel shown after a challenge. Show clears every group, then one of the trial, crash or
 * radar result methods fills the matching group, records the challenge's car and displays the
 * fixed reward of 150. A first trial or crash completion adds the reward to the earned-credits
 * total and shows the car card. Clicking that card opens the car HUD and, when all of the car's
 * challenges are done, unlocks and selects the car and pays the reward to the player. StartClick
 * clears the challenge mode and returns to the car HUD.
 */
using BrireVio.Utils;
using UnityEngine;
using UnityEngine.UI;
 
public class UIPostChallenge : Panel
{
	public GameObject completedGroup;
	public GameObject uncmopletedGroup;

	public GameObject destructResults;
	public GameObject trialResults;
	public GameObject radarResults;

	public Image spCar;
	public Image spCar_background;
	public GameObject spCarUnlocked;

    public Text lbCurrency;

    [Header("Destruct results")]
    public Text lbCrono_trial;

    [Header("Radar results")]
    public Text lbResult;
    public Image spBox;

    public Sprite completed_sprite;
	public Sprite unCompleted_sprite;

    [Header("Crash results")]
    public Text lbTotalValue;
	public UIRadarResult radarResultPrefab;

	CarID _unlockedCarID = CarID.none;

	/// <summary>
	/// Reward shown on every result and paid on a first completion.
	/// </summary>
	const int _currency = 150;

	public override void Show(bool doInputTransition = true)
	{
        ResetChallenge();
        base.Show(doInputTransition);		
	}

    public void ResetChallenge()
    {
        spCarUnlocked.SetActive(false);

        completedGroup.SetActive(false);
        uncmopletedGroup.SetActive(false);

        destructResults.SetActive(false);
        trialResults.SetActive(false);
        radarResults.SetActive(false);
    }

    void PreShowResults()
    {
        ShowCurrency();
    }

    public bool ShowTrialResult(float totalTime, bool alreadyCompleted)
    {
        PreShowResults();

        _unlockedCarID = Challenge.GetChallengeCarID(ChallengeManager.Instance.CurrentChallenge.challengeID);

        // Only a time strictly under the timer counts: with a 60 s timer, 59.9 completes and
        // exactly 60 does not.
        bool completed = totalTime < ChallengeManager.Instance.CurrentChallenge.challenge.timer;

        completedGroup.SetActive(completed);
        uncmopletedGroup.SetActive(!completed);

        trialResults.SetActive(true);

        lbCrono_trial.text = Conversor.GetTimerMinutesSecondsMilisecondsFormat(totalTime);

        // Replaying an already completed challenge grants no credits and shows no car card.
        if(completed && !alreadyCompleted)
        {
            AchievementManager.TotalCredits_Earn += _currency;
            ShowUnlockCar();
        }    
        return completed;
	}

    public void ShowCrashableResult(float totalCrash, float minTotalCrash, bool completed, bool alreadyCompleted)
    {
        PreShowResults();

        _unlockedCarID = Challenge.GetChallengeCarID(ChallengeManager.Instance.CurrentChallenge.challengeID);    

        // Completion is decided by the caller; only totalCrash is displayed.
        if (completed)
            completedGroup.SetActive(true);
        else
            uncmopletedGroup.SetActive(true);

        destructResults.SetActive(true);

        lbTotalValue.text = totalCrash.ToString();

        if (completed && !alreadyCompleted)
        {
            AchievementManager.TotalCredits_Earn += _currency;
            ShowUnlockCar();
        }  
    }

	public bool ShowRadarResult(float totalVelocity, float[] velocities)
    {
        PreShowResults();

        _unlockedCarID = Challenge.GetChallengeCarID(ChallengeManager.Instance.CurrentChallenge.challengeID);

        // Reaching the target exactly counts, so a 120 target completes at 120. Radar results set
        // their own label and box sprite instead of the completed groups, and grant no credits.
        bool completed = totalVelocity >= ChallengeManager.Instance.CurrentChallenge.challenge.target;
		   
		if(completed)
        {
			lbResult.text = LocalizationManager.instance.GetLocalizedText("CHALLENGE_SM_COMPLETED");
			spBox.sprite = completed_sprite;
		}
		else
        {
			lbResult.text = LocalizationManager.instance.GetLocalizedText("CHALLENGE_RADAR_FAILED");
			spBox.sprite = unCompleted_sprite;
        }
	
		radarResults.SetActive(true);
        InstantiateRadarList(velocities);
        return completed;
	}

    /// <summary>
    /// Speeds are added in array order, one row each, under the radar results group, in place of
    /// an earlier run's rows; an empty array adds no rows.
    /// </summary>
    void InstantiateRadarList(float[] velocities)
    {
        foreach (UIRadarResult row in radarResults.GetComponentsInChildren<UIRadarResult>(true))
        {
            Destroy(row.gameObject);
        }
        foreach (float speed in velocities)
        {
            var instance = Instantiate(radarResultPrefab);
            // SetParent keeps the world transform by default, which can change the row's scale, so
            // the local scale is reset to one.
            instance.transform.SetParent(radarResults.transform);
            instance.transform.localScale = Vector3.one;
            instance.Init("RADAR", speed);
        }
    }

    void ShowCurrency()
    {
        // A char plus a string concatenates, giving "+150".
        lbCurrency.text = '+' + _currency.ToString();
    }

    /// <summary>
    /// Assumes _unlockedCarID was set by a Show* call; a challenge without a car (CarID.none)
    /// shows no car card.
    /// </summary>
    void ShowUnlockCar()
    {
		CarInfo _carInfo = ManagerCarInfo.Instance.GetCarInfoByCarID(_unlockedCarID);
		if (_carInfo == null)
			return;

		spCar.sprite = _carInfo.sprite;
		spCar.SetNativeSize();

		spCar_background.color = Challenge.GetColorupByID(_carInfo.carID);

		spCarUnlocked.SetActive(true);
    }

    public void CarUnlockedClicked()
    {      
        OpenCarHUD(true);

        PlayerPrefsManager.NewCarUnlocked = true;

        // Every click flags a new car as unlocked, but the car is actually unlocked and selected,
        // and the 150 paid, only once all of its challenges are complete.
        if (Challenge.AllCarChallengeCompleted(_unlockedCarID))
        {
            ManagerSaveGame.Instance.UnlockCar(_unlockedCarID);
            ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.selectedCar = _unlockedCarID;
            ManagerPlayerData.Instance.GetDefaultPlayerInfo().AddCurrency(_currency);

            //activar la camiseta del coche desbloqueado
            AchievementManager.UnlockQuestsTShirt((int)_unlockedCarID);
        }
    }

    /// <summary>
    /// Requires ScreenHandler.instance to be a GameScreenHandler; otherwise the cast yields null
    /// and the call throws.
    /// </summary>
    void OpenCarHUD(bool doInputTransition = false)
    {
        (ScreenHandler.instance as GameScreenHandler).hud.Show(doInputTransition);
    }

    public void StartClick()
	{
        if (PlayerPrefsManager.NewCarUnlocked)
            PlayerPrefsManager.NewCarUnlocked = false;

		OpenCarHUD();
		// Clears the challenge mode and hides the challenge overlay before this panel closes.
		ActionPhaseLogic.instance.SetChallengeMode(ChallengeType.none);
		(ScreenHandler.instance as GameScreenHandler).actionPhaseChallenge.gameObject.SetActive(false);
		Hide();
	}
}
