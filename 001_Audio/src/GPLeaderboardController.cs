/*
 * Leaderboard controller that first signs the local user in when needed, then opens Social's
 * leaderboard UI; both show methods share this path and ignore any key.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

[System.Serializable]
public class GPLeaderboardController : AbstractLeaderboardController {
    
    public override void ShowLeaderboad(string key)
    {        
        // When not signed in, the UI opens only from the sign-in callback and only if sign-in
        // succeeds; the early return keeps it from also opening before sign-in.
        if (Social.localUser.authenticated == false)
        {
            Social.localUser.Authenticate((success)=> 
            {
                if (success)
                {
                    ShowLeaderBoardAfterLogin();
                }
                else
                {
                    // on error.                
                }
            });

            return;
        }

        ShowLeaderBoardAfterLogin();
    }

    public override void ShowLeaderboards()
    {
        // Same sign-in-then-show flow as ShowLeaderboad, taking no key.
        if (Social.localUser.authenticated == false)
        {
            Social.localUser.Authenticate((success) =>
            {
                if (success)
                {
                    ShowLeaderBoardAfterLogin();
                }
                else
                {
                    // on error.                
                }
            });

            return;
        }

        ShowLeaderBoardAfterLogin();
    }
           
    /// <summary>
    /// The one place the leaderboard UI opens from, whether or not sign-in was needed first.
    /// </summary>
    private void ShowLeaderBoardAfterLogin()
    {
        Social.ShowLeaderboardUI();
    }
    
    private void CloudChecked()
    {
    }

    #region SAVE GAME 

    /// <summary>
    /// Reported as the Game Center controller does; the fraction is dropped.
    /// </summary>
    public override void UploadScore(float score, string key)
    {
        Social.ReportScore((long)score, key, UploadScoreSuccessfully);
    }

    public void UploadScoreSuccessfully(bool success)
    {
    }
    #endregion
}
