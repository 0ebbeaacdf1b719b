/// <summary>
/// Bonus laps granted by ads; this game has no laps, so none is ever granted or running.
/// </summary>
public static class Ad
{
	public static float UnlockRewardLapDuration;

	public static float GetTimeRemainingBonusLap()
	{
		return 0f;
	}
}
