using System;
using Firebase.Crashlytics;

/// <summary>
/// Hands the game's messages, and the exception when one is given, to the Crashlytics log.
/// </summary>
public static class CrashlyticsHelper
{
	public static void WriteFirebaseLog(string message, Exception exception)
	{
		Crashlytics.Log(message);
		if (exception != null)
		{
			Crashlytics.LogException(exception);
		}
	}
}
