/*
 * Holds the profile's PlayerInfo, starts a fresh profile on the first session, and formats driven
 * distance.
 */
using UnityEngine;

public class ManagerPlayerData : Singleton<ManagerPlayerData>
{
	public PlayerInfo profilePlayerInfo = new PlayerInfo();

	public override void Awake()
	{
		base.Awake();
		// A first session starts the new player's profile.
		if (PlayerInfo_Persistent.firstSession)
		{
			profilePlayerInfo.InitializePlayerData();
		}
	}

	public PlayerInfo GetDefaultPlayerInfo()
	{
		return profilePlayerInfo;
	}

	public string GetPlayerDistanceFormat()
	{
		float playerDistanceDrivenFormatted = profilePlayerInfo.GetPlayerDistanceDrivenFormatted();
		// Above 1 km it prints kilometres, otherwise metres: 1500 m gives "1.500 kms", 800 m gives
		// "800.000 mts", and exactly 1000 m gives "1000.000 mts".
		if (playerDistanceDrivenFormatted > 1f)
		{
			return playerDistanceDrivenFormatted.ToString("F3") + " kms";
		}
		return (playerDistanceDrivenFormatted * 1000f).ToString("F3") + " mts";
	}
}
