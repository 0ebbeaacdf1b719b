/// <summary>
/// The game clock.
/// </summary>
public static class GameTimer
{
	/// <summary>
	/// The clock hour on the day/night scale, 0 to 25.
	/// </summary>
	public static float TimerHh;
}
