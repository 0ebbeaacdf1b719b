using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

// Token: 0x02000175 RID: 373
[Serializable]
public abstract class AbstractLeaderboardController
{
	// Token: 0x060008CF RID: 2255
	public abstract void ShowLeaderboad(string key);

	// Token: 0x060008CE RID: 2254
	public abstract void ShowLeaderboards();

	// Token: 0x060008CD RID: 2253
	public abstract void UploadScore(float score, string key);

	/// <summary>
	/// The top scores of each board loaded so far, by board id.
	/// </summary>
	[NonSerialized]
	public Dictionary<string, IScore[]> topScores = new Dictionary<string, IScore[]>();

	/// <summary>
	/// Signs in when needed; onLogged runs only once the player is signed in.
	/// </summary>
	public void TryLogin(Action onLogged)
	{
		if (Social.localUser.authenticated)
		{
			onLogged?.Invoke();
			return;
		}
		Social.localUser.Authenticate(success =>
		{
			if (success)
			{
				onLogged?.Invoke();
			}
		});
	}

	public void LoadTopScores(string leaderboardId)
	{
		Social.LoadScores(leaderboardId, scores => topScores[leaderboardId] = scores);
	}
}
