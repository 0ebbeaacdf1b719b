using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard button that tracks the challenge entry point the player is in and opens the matching
/// board.
/// </summary>
public class UILeaderBoardButton : MonoBehaviour
{
    private void Reset()
    {
        this.SetUpIcon();
    }

    private void Start()
    {
        this.SetUpIcon();
        this.GetComponent<Button>().onClick.AddListener(this.LeaderBoardClick);
    }

    private void OnEnable()
    {
        ChallengeManager.tryShowOnInsideChallengeEntryPoint += this.OnInsideChallengeEntryPoint;
        ChallengeManager.challengeStateChanged += this.OnChallangeStateChanged;
        this.SetUpIcon();
    }

    private void OnDisable()
    {
        ChallengeManager.tryShowOnInsideChallengeEntryPoint -= this.OnInsideChallengeEntryPoint;
        ChallengeManager.challengeStateChanged -= this.OnChallangeStateChanged;
    }

    private void OnInsideChallengeEntryPoint(ChallengeEntryPointTrigger entryPoint)
    {
        this.currentChallengeID = entryPoint.forchallengeID;
    }

    private void OnChallangeStateChanged(ChallengeID challengeID, ChallengeState state)
    {
        if (state == ChallengeState.challengeCompleted || state == ChallengeState.challengeLost)
        {
            // Clears the challenge once it ends so a later click does not open a stale board.
            this.currentChallengeID = ChallengeID.none;
        }
    }

    /// <summary>
    /// Shows the button with the sprite of the platform's service.
    /// </summary>
    private void SetUpIcon()
    {
#if UNITY_IOS
        this.imageSprite.sprite = this.iOS_sprite;
#else
        this.imageSprite.sprite = this.android_sprite;
#endif
        base.gameObject.SetActive(true);
    }

    private void LeaderBoardClick()
    {
        string idLeaderBoard;
        // Board choice order: generic last key, then the current challenge outside career, arcade
        // board for career mode index 2, otherwise the selected track scene.
        if (this.genericLeaderBoards)
        {
            idLeaderBoard = UISingleLeaderBoardScreen.lastKeyId.ToString();
        }
        else if (!CareerManager.Instance.IsPlayerInCareer)
        {
            idLeaderBoard = this.currentChallengeID.ToString();
        }
        else if (CareerManager.Instance.careerMode.Value == CareerManager.careerModes[2])
        {
            idLeaderBoard = React.Leaderboards.GEN_LB_ARCADE;
        }
        else
        {
            idLeaderBoard = TrackManager.Instance.selectedTrack.gameSceneName.ToString();
        }
        ManagerLeaderboard.instance.leaderboardController.ShowLeaderboad(idLeaderBoard);
    }

    public bool genericLeaderBoards;

    public Image imageSprite;

    public Sprite iOS_sprite;

    public Sprite android_sprite;

    private ChallengeID currentChallengeID;
}
