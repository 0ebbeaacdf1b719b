/// <summary>
/// Flags kept in the game's preferences.
/// </summary>
public static class PlayerPrefsManager
{
	/// <summary>
	/// Set when a car won in a challenge is claimed, until the player leaves the results.
	/// </summary>
	public static bool NewCarUnlocked
	{
		get { return AIM_ObscuredPrefs.GetBool("NewCarUnlocked"); }
		set { AIM_ObscuredPrefs.SetBool("NewCarUnlocked", value); }
	}
}
