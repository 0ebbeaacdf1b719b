/*
 * A cheat row showing a challenge's id and completed flag, which it can set directly in the
 * challenge's persistent data.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICheatChallengeScrollItem : MonoBehaviour {
    private ChallengeInfo _challengeInfo = null;
    public Text challengeNameKey;
    public Text completedKey;

    public void UpdateInfo_ChallengeInfo(ChallengeInfo challengeInfo) {
        _challengeInfo = challengeInfo;
        UpdateInfo();
    }

    void UpdateInfo() {
        challengeNameKey.text = _challengeInfo.challengeID.ToString();                
        // The flag is printed by bool.ToString, as True or False.
        completedKey.text = _challengeInfo.challengePersistentData.completed.ToString();
    }

    public void CompleteChallenge(bool isCompleted)
    {
        _challengeInfo.challengePersistentData.completed = isCompleted;
        UpdateInfo();
    }
}
