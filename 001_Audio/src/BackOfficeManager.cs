/// <summary>
/// Switches the back office sets for this build.
/// </summary>
public static class BackOfficeManager
{
	/// <summary>
	/// In-app purchase goes through the store's offers (set again when the need-more-credits popup
	/// sends the player to the starter offer).
	/// </summary>
	public static bool EnableInAppPurchase;
}
