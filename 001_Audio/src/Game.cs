/// <summary>
/// The release switches of this build.
/// </summary>
public static class Game
{
	/// <summary>
	/// Credits can be bought with real money.
	/// </summary>
	public static bool EnableMicrotransaction = true;

	/// <summary>
	/// A promotional build: the top bar reaches the store only while microtransactions are on.
	/// </summary>
	public static bool IsPromotionalRelease;
}
