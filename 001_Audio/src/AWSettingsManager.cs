/// <summary>
/// Pause flags of the screens: whether the pause is on offer and whether it may be opened.
/// </summary>
public static class AWSettingsManager
{
	public static bool PauseActive;

	public static bool PauseUnlocked;
}
