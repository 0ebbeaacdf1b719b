/*
 * Game Center leaderboard controller over Unity's Social API; both show methods open the same
 * leaderboard UI whatever key is passed.
 */
using UnityEngine;

[System.Serializable]
public class GCLeaderboardController : AbstractLeaderboardController {

    public override void ShowLeaderboad(string key)
    {
        Social.ShowLeaderboardUI();
    }

    public override void ShowLeaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    public override void UploadScore(float score, string key)
    {
        // The cast drops the fraction, so 12.9 is reported as 12.
        Social.ReportScore((long)score, key, UploadScoreSuccessfully);
    }

    public void UploadScoreSuccessfully(bool success)
    {
    }
}
