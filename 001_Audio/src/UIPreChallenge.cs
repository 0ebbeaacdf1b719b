/*
 * Panel shown before a challenge. It confines and shows the cursor, fills a description for
 * destruction challenges, and either starts the challenge or exits it. Closing it always hides the
 * car HUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPreChallenge : Panel
{
	public Text lbInfo;

	public void StartClick()
	{
		StartChallenge();
	}

	/// <summary>
	/// The game enters the challenge's mode and the challenge overlay is set up before the start,
	/// so the overlay shows the challenge's kind and sees it begin.
	/// </summary>
	void StartChallenge()
	{
		ActionPhaseLogic.instance.SetChallengeMode(ChallengeManager.Instance.CurrentChallenge.challengeType);
		ShowHUD();
		ChallengeManager.Instance.StartChallenge();
		Hide();
	}

	void CloseCarHUD()
	{
		(ScreenHandler.instance as GameScreenHandler).hud.Hide();
	}

    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);

        // Controller input
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = true;

        FillInfo();
    }

    void FillInfo()
	{
		// Without a label the method stops early, so the destruction parent below is not set
		// either.
		if (lbInfo == null)
            return;

        var currentChallenge = ChallengeManager.Instance.CurrentChallenge;
        string infoText;

        switch (currentChallenge.challengeType)
        {
            case ChallengeType.destruction:
                infoText = LocalizationManager.instance.GetLocalizedText("CHALLENGE_PRE_INFO_DESTRUCTION");
                // Destruction challenges point Destructible at the first of the challenge's
                // destructible parents; other types get empty text.
                Destructible.DestructibleParent = ChallengeManager.Instance.DestructiblesParent[0];
                break;

            default:
                infoText = "";
                break;
        }

        lbInfo.text = infoText;
    }

	public void ExitChallenge()
	{
        if(ManagerAnalytics.instance != null && ChallengeManager.Instance.CurrentChallenge != null)
        {
            // The challenge start event, with the zone the player is in.
            ChallengeInfo current = ChallengeManager.Instance.CurrentChallenge;
            ManagerAnalytics.instance.FireStartChallenge(current.challengeID, current.challengeType, ActionPhaseLogic.instance.currentZone.ToString());
        }

        // Because inactive objects are searched too, the challenge mode is reset even if the
        // action-phase object is disabled; when none exists, only the panel closes.
        ActionPhaseLogic actionPhaseLogic = Object.FindObjectOfType<ActionPhaseLogic>(true);
        if(actionPhaseLogic != null)
            actionPhaseLogic.SetChallengeMode(ChallengeType.none);
		
		Hide();
	}

    public override void Hide()
    {
        CloseCarHUD();
        base.Hide();
    }

    public void ShowHUD()
    {
        // The overlay is found even while inactive, then activated before Show.
        var hud = Object.FindObjectOfType<UIActionPhaseChallenge>(true);
        if (hud != null)
        {
            hud.gameObject.SetActive(true);
            hud.Show();
        }
    }
}
