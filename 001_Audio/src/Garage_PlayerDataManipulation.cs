using UnityEngine;

/// <summary>
/// Applies a profile as the player's, then removes its own helper object.
/// </summary>
public class Garage_PlayerDataManipulation : MonoBehaviour
{
	public void SaveAndApplyPlayerData(PlayerInfo playerInfo)
	{
		ManagerPlayerData.instance.profilePlayerInfo = playerInfo;
		Destroy(gameObject);
	}
}
