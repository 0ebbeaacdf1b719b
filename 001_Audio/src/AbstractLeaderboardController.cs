using System;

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
}
