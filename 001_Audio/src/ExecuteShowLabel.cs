/// <summary>
/// Whether the label is shown and whether its switch is skipped.
/// </summary>
public static class ExecuteShowLabel
{
	public static bool IsLabel;

	public static bool SkipSwitch;
}
