using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Briefing panel shown before a challenge starts.
/// </summary>
public class UIPreChallenge : Panel
{
	public Text lbInfo;

	public void StartClick()
	{
		StartChallenge();
	}

    public override void Show(bool doInputTransition = true)
    {
        base.Show(doInputTransition);

        // Controller input
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = true;

        // Runs after the base show so the text reflects the challenge current at open time.
        FillInfo();
    }

    void FillInfo()
	{
		// Panels without an info label skip filling, including the destructible parent setup
		// below.
		if (lbInfo == null)
            return;

        var currentChallenge = Challenge_BH.CurrentChallenge;
        string infoText;

        switch (currentChallenge.type)
        {
            case Challenge.ChallengeType.DESTRUCT:
                infoText = Localization.instance.GetText("CHALLENGE_PRE_INFO_DESTRUCTION");
                // Destruct challenges use the first destructibles parent as the target root.
                Destructible.DestructibleParent = Challenge_BH.DestructiblesParent[0];
                break;

            default:
                infoText = "";
                break;
        }

        lbInfo.text = infoText;
    }

	public void ExitChallenge()
	{
        if(AnalyticsManager.instance != null && Challenge_BH.CurrentChallenge != null)
        {
            // The id packs type, difficulty and challenge number as decimal digits; 312 gives type
            // 3, difficulty 1, challenge 2.
            int cID = Challenge_BH.CurrentChallenge.id;
            AnalyticsManager.instance.LogEventChallengeStarted(cID, ((Challenge.ChallengeType)(cID / 100)).ToString(),
            ((Challenge._Difficulty)((cID % 100) / 10)).ToString(),
            (ChallengeID)((cID % 100) % 10), Challenge_BH.CurrentChallenge.type.ToString(), false);
        }

        TreeController treeController = Object.FindObjectOfType<TreeController>(true);
        if(treeController != null)
            treeController.ExitChallengeClick();
		
		Hide();
	}

    /// <summary>
    /// The car HUD is closed on every hide, whether started or exited.
    /// </summary>
    public override void Hide()
    {
        CloseCarHUD();
        base.Hide();
    }

    public void ShowHUD()
    {
        var hud = Object.FindObjectOfType<UIHUDChallenge_BH>(true);
        if (hud != null)
        {
            hud.gameObject.SetActive(true);
            hud.Setup();
        }
    }
}
