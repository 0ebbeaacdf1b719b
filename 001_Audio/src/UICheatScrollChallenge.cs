/*
 * Builds one cheat row per challenge by cloning its first child.
 */
using UnityEngine;

public class UICheatScrollChallenge : MonoBehaviour {
    private UICheatChallengeScrollItem[] items;
    private GameObject scrollItemPrefab;
    // Use this for initialization
    public void Start() {
        scrollItemPrefab = transform.GetChild(0).gameObject;

        ChallengeInfo[] challengeInfos = ManagerChallengeData.instance.ChallengeInfo.ToArray();        
        items = new UICheatChallengeScrollItem[challengeInfos.Length];
        // The template is detached along with every other child, so the loop's copies are the only
        // children; they are activated explicitly in case the template was inactive.
        transform.DetachChildren();

        for (int n = 0; n < challengeInfos.Length; n++) {
            GameObject scrollItem = Instantiate(scrollItemPrefab, transform);
            items[n] = scrollItem.GetComponent<UICheatChallengeScrollItem>();
            items[n].UpdateInfo_ChallengeInfo( challengeInfos[n] );
            items[n].gameObject.SetActive(true);
        }
    }
}
