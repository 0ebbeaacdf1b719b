/// <summary>
/// When the player last left the time reward's count (a FirebaseHolder.timestamp).
/// </summary>
public static class TimeHolder
{
	public static long _exitTime;
}
