using UnityEngine;

/// <summary>
/// Applies a profile as the player's and registers its record with the save game, then removes
/// its own helper object.
/// </summary>
public class Garage_PlayerDataManipulation : MonoBehaviour
{
	public void SaveAndApplyPlayerData(PlayerInfo playerInfo)
	{
		ManagerPlayerData.instance.profilePlayerInfo = playerInfo;
		ManagerSaveGame.instance.Add_PersitentData(playerInfo.playerPersistentData);
		Destroy(gameObject);
	}
}
