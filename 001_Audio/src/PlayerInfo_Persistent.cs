using System;
using UnityEngine;

[Serializable]
public class PlayerInfo_Persistent : Data_Persistent
{
	public PlayerInfo_DAO playerInfoDAO;

	#region Methods (5)

	// Public Methods (5) 

	public PlayerInfo_Persistent ()
	{
		playerInfoDAO = new PlayerInfo_DAO ();
		slot = 1;
	}
	//Set data
	public override void SetDataToFileAndCloud ()
	{
		// Same order as the challenge save: binary copy first, then the XML file, then the shared
		// step.
		SetPlayerPref ();
		FileHandler.PlayerDataToXMLFile (prefKey, playerInfoDAO);
        s.base_SetDataToFileAndCloud();
    }
	public override void SetDataToFileFromString ()
	{
		SetPlayerPref ();
		FileHandler.PlayerDataToXMLFile (prefKey, playerInfoDAO);
        s.base_SetDataToFileFromString();
    }
    //Get Data
    public override bool GetDataFromFile (){
		// The loaded DAO replaces the current one before the shared load step runs.
		playerInfoDAO = (PlayerInfo_DAO)FileHandler.XMLFileToPlayerData (prefKey, typeof(PlayerInfo_DAO));

        return s.base_GetDataFromFile();
    }
	public override void SetPlayerPref ()
	{
        BinarySerializer.SaveObjectToDisk_2(playerInfoDAO, s.serializationPrefKey);
	}

	#endregion Methods
}
