using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Debug row showing a challenge id and its completed flag.
/// </summary>
public class UICheatChallengeScrollItem : MonoBehaviour {
    private ChallengeInfo _challengeInfo = null;
    public Text challengeNameKey;
    public Text completedKey;

    public void UpdateInfo_ChallengeInfo(ChallengeInfo mChallengeInfo) {
        _challengeInfo = mChallengeInfo;
        UpdateInfo();
    }

    void UpdateInfo() {
        challengeNameKey.text = _challengeInfo.id.ToString();                
        completedKey.text = _challengeInfo.completed.ToString();
    }

    public void CompleteChallenge(bool isCompleted)
    {
        // Writes straight to the shared challenge info, so the change is seen outside this list.
        _challengeInfo.completed = isCompleted;
        UpdateInfo();
    }
}
