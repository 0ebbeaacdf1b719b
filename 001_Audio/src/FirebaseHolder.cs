using System;

/// <summary>
/// The time stamp used for the rewards: the device clock, in milliseconds since 1970 (UTC).
/// </summary>
public static class FirebaseHolder
{
	public static long timestamp
	{
		get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}
}
