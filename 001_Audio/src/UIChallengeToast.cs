/*
 * Fades a challenge toast in and out and, on its entry button, unlocks the trophy of the stored
 * challenge, logging into the social service first for two of the challenges.
 * CanvasGroup.blocksRaycasts serves as the fully shown flag: it turns true only when a fade-in
 * ends and false when either fade starts. So Show works only while the toast is not fully shown,
 * and Hide and the entry button only while it is. The canvas and raycaster stay off until a
 * fade-in starts and go off again once a fade-out ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(Canvas), typeof(CanvasGroup), typeof(GraphicRaycaster))]
public class UIChallengeToast: SceneSingleton<UIChallengeToast>
{
	public Text lbTrial;

	public Text lbTrialTime;

	private CanvasGroup canvasGroup;

	private Canvas canvas;

	private GraphicRaycaster raycaster;

	public float alpha_Time = 0.3f;

	private IEnumerator showRoutine;

	private IEnumerator hideRoutine;

	private ChallengeID _currentChallengeID;

	protected override void Awake()
	{
		canvasGroup = GetComponent<CanvasGroup>();
		canvas = GetComponent<Canvas>();
		raycaster = GetComponent<GraphicRaycaster>();
		canvasGroup.alpha = 0f;
		canvasGroup.blocksRaycasts = false;
		canvas.enabled = false;
		raycaster.enabled = false;
	}

	public void Show(ChallengeID challengeID)
	{
		// A Show during a running fade-in passes this check too, since the flag is still false;
		// only a fade-out is stopped.
		if (!canvasGroup.blocksRaycasts)
		{
			FillInfo(challengeID);
			if (hideRoutine != null)
			{
				StopCoroutine(hideRoutine);
			}
			showRoutine = ShowAlpha();
			StartCoroutine(showRoutine);
		}
	}

	/// <summary>
	/// ChallengeID.none never overwrites the stored challenge, so a Show with None reopens the
	/// previous one.
	/// </summary>
	private void FillInfo(ChallengeID challengeID)
	{
		if (!(challengeID == ChallengeID.none))
		{
			_currentChallengeID = challengeID;
		}
	}

	public void Hide()
	{
		if (canvasGroup.blocksRaycasts)
		{
			if (showRoutine != null)
			{
				StopCoroutine(showRoutine);
			}
			hideRoutine = HideAlpha();
			StartCoroutine(hideRoutine);
		}
	}

	public void ClickEntryButton()
	{
		if (canvasGroup.blocksRaycasts && _currentChallengeID != ChallengeID.none)
		{
			switch (_currentChallengeID)
			{
			case ChallengeID.TryDucati:
				ManagerSocial.Instance.Login(ClickEntryCallback);
				break;
			case ChallengeID.GetCash:
				ManagerSocial.Instance.Login(ClickEntryCallback);
				break;
			case ChallengeID.Move10:
				ClickEntryCallback();
				break;
			case ChallengeID.Watch3Vids:
				ClickEntryCallback();
				break;
			case ChallengeID.Levelx3:
				ClickEntryCallback();
				break;
			case ChallengeID.Earn300k:
				ClickEntryCallback();
				break;
			case ChallengeID.Earn400kWithin2HoursAfterFinish:
				ClickEntryCallback();
				break;
			case ChallengeID.WatchVideoWithin30m:
				ClickEntryCallback();
				break;
			}
			// ClickEntryCallback reads the stored challenge, so a login callback does its work
			// only if it runs before this reset.
			_currentChallengeID = ChallengeID.none;
		}
	}

	private void ClickEntryCallback()
	{
		// Clearing before the switch lets each case run once per click and makes every nested
		// ClickEntryButton below return at once.
		ChallengeID challengeID = _currentChallengeID;
		_currentChallengeID = ChallengeID.none;
		switch (challengeID)
		{
		case ChallengeID.TryDucati:
		{
			if (ManagerSocial.Instance.isLogin)
			{
				ManagerSocial.Instance.UnlockTrophy(2010);
				if (UnlockCar.BuyP82 && (Ad.GetTimeRemainingBonusLap() > 0 || Ad.UnlockRewardLapDuration > 0))
				{
					// The challenge was cleared above, so re-entering ClickEntryButton here
					// returns at once.
					ClickEntryButton();
				}
			}
			else
			{
				// Without a login no trophy is unlocked; ManagerSocialEnd just calls Login again
				// without a callback.
				ManagerSocial.Instance.Login(ManagerSocialEnd);
			}
			break;
		}
		case ChallengeID.GetCash:
			if (ManagerSocial.Instance.isLogin)
			{
				ManagerSocial.Instance.UnlockTrophy(2006);
				if (UnlockCar.BuyP82 && (Ad.GetTimeRemainingBonusLap() > 0 || Ad.UnlockRewardLapDuration > 0))
				{
					ClickEntryButton();
				}
			}
			else
			{
				ManagerSocial.Instance.Login(ManagerSocialEnd);
			}
			break;
		case ChallengeID.Move10:
			ManagerSocial.Instance.UnlockTrophy(2004);
			// Move10 and Levelx3 chain on an ActionPhaseLogic in play mode, while the other
			// challenges chain on a bonus lap time or reward lap duration above zero.
			if (UnlockCar.BuyP82 && UnityEngine.Object.FindObjectOfType<ActionPhaseLogic>() != null && UnityEngine.Object.FindObjectOfType<ActionPhaseLogic>().gameState == ActionPhaseLogic.GameState.PlayMode)
			{
				ClickEntryButton();
			}
			break;
		case ChallengeID.Watch3Vids:
			ManagerSocial.Instance.UnlockTrophy(2005);
			if (UnlockCar.BuyP82 && (Ad.GetTimeRemainingBonusLap() > 0 || Ad.UnlockRewardLapDuration > 0))
			{
				ClickEntryButton();
			}
			break;
		case ChallengeID.Levelx3:
			ManagerSocial.Instance.UnlockTrophy(2007);
			if (UnlockCar.BuyP82 && UnityEngine.Object.FindObjectOfType<ActionPhaseLogic>() != null && UnityEngine.Object.FindObjectOfType<ActionPhaseLogic>().gameState == ActionPhaseLogic.GameState.PlayMode)
			{
				ClickEntryButton();
			}
			break;
		case ChallengeID.Earn300k:
			ManagerSocial.Instance.UnlockTrophy(3008);
			if (UnlockCar.BuyP82 && (Ad.GetTimeRemainingBonusLap() > 0 || Ad.UnlockRewardLapDuration > 0))
			{
				ClickEntryButton();
			}
			break;
		case ChallengeID.Earn400kWithin2HoursAfterFinish:
			ManagerSocial.Instance.UnlockTrophy(2008);
			if (UnlockCar.BuyP82 && (Ad.GetTimeRemainingBonusLap() > 0 || Ad.UnlockRewardLapDuration > 0))
			{
				ClickEntryButton();
			}
			break;
		case ChallengeID.WatchVideoWithin30m:
			ManagerSocial.Instance.UnlockTrophy(2009);
			if (UnlockCar.BuyP82 && (Ad.GetTimeRemainingBonusLap() > 0 || Ad.UnlockRewardLapDuration > 0))
			{
				ClickEntryButton();
			}
			break;
		}
	}

	private void ManagerSocialEnd()
	{
		ManagerSocial.Instance.Login();
	}

	public void LeaderBoardsClick()
	{
		ManagerLeaderboard.instance.leaderboardController.ShowLeaderboards();
	}

	private IEnumerator ShowAlpha()
	{
		float currentTime = 0f;
		if (!canvas.enabled)
		{
			canvas.enabled = true;
			raycaster.enabled = true;
		}
		canvasGroup.blocksRaycasts = false;
		// Steps once per fixed update by a set 0.01666 rather than the fixed time step; with
		// alpha_Time 0.3 that makes 19 steps, ending at 0.31654 with alpha near 1.055.
		while (currentTime <= alpha_Time)
		{
			yield return new WaitForFixedUpdate();
			currentTime += 0.01666f;
			canvasGroup.alpha = currentTime / alpha_Time;
		}
		canvasGroup.blocksRaycasts = true;
		showRoutine = null;
	}

	private IEnumerator HideAlpha()
	{
		float currentTime = 0f;
		canvasGroup.blocksRaycasts = false;
		// Steps by the fixed time step and stops only once past alpha_Time, so alpha ends at or
		// below zero and the canvas goes off; if a Show stops this routine, the canvas stays on.
		while (currentTime <= alpha_Time)
		{
			yield return new WaitForFixedUpdate();
			currentTime += Time.fixedDeltaTime;
			canvasGroup.alpha = 1f - currentTime / alpha_Time;
		}
		if (canvasGroup.alpha <= 0f)
		{
			canvas.enabled = false;
			raycaster.enabled = false;
		}
		hideRoutine = null;
	}
}
