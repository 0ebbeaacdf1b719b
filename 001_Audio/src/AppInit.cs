/// <summary>
/// The app's start-up state: how far loading has got, in percent, and the build's flags.
/// </summary>
public static class AppInit
{
	public enum AppLoadState
	{
		waitingForClosingDirty
	}

	public static AppLoadState currentState;

	public static int percentLoading;

	public static int useSensitive;

	public static int buildId;

	public static void UpdatePercentLoading(int percent)
	{
		percentLoading = percent;
	}
}
