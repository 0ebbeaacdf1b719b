/// <summary>
/// Fixed values of the game's flow.
/// </summary>
public static class GameInfo
{
	/// <summary>
	/// Seconds the ad toast counts down before its interstitial.
	/// </summary>
	public const float AD_COUNTDOWN = 3f;
}
