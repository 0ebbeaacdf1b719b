/// <summary>
/// Leaderboard a challenge posts its score to.
/// </summary>
public enum Leaderboard
{
	NONE
}
