using System;

/// <summary>
/// Running totals of the player's driving; the distance is the player's current total.
/// </summary>
[Serializable]
public class PlayerRunningStats
{
	public float playerDistanceDriven
	{
		get { return PlayerInfo_Persistent._totalMetersDriven; }
		set { PlayerInfo_Persistent._totalMetersDriven = value; }
	}
}
