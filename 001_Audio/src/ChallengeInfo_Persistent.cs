/*
 * Wraps one ChallengeInfo_DAO and stores it. Each save writes a binary copy under
 * serializationPrefKey, then an XML file under prefKey, and then runs the base step. Loading
 * replaces the DAO with the one read from the XML file. Both constructors set slot 1, but only the
 * ChallengeID constructor calls Init, which stamps the ID onto the DAO.
 */
using System;
using UnityEngine;

[Serializable]
public class ChallengeInfo_Persistent : Data_Persistent
{
	public ChallengeInfo_DAO challengeInfoDAO;

	#region Methods (5)

	// Public Methods (5) 

	public ChallengeInfo_Persistent ()
	{
		challengeInfoDAO = new ChallengeInfo_DAO ();
		slot = 1;
	}
    public override void Init(int _challengeID)
    {
        base.Init(_challengeID);
        challengeInfoDAO.challengeID = (ChallengeID)_challengeID;
    }
    public ChallengeInfo_Persistent (ChallengeID _challengeID)
	{
		challengeInfoDAO = new ChallengeInfo_DAO ();
		slot = 1;
		Init((int)_challengeID);
	}
	//Set data
	public override void SetDataToFileAndCloud()
	{
		SetPlayerPref ();
		FileHandler.PlayerDataToXMLFile (prefKey, challengeInfoDAO);
        base.SetDataToFileAndCloud();
    }
	public override void SetDataToFileFromString()
	{
		SetPlayerPref ();
		FileHandler.PlayerDataToXMLFile (prefKey, challengeInfoDAO);
        base.SetDataToFileFromString();
    }
    //Get Data
    public override bool GetDataFromFile ()
	{
		// The DAO object is replaced rather than updated, so any reference held to the old one no
		// longer belongs to this record.
		this.challengeInfoDAO = (ChallengeInfo_DAO)FileHandler.XMLFileToPlayerData(prefKey, typeof(ChallengeInfo_DAO));


        return base.GetDataFromFile();
    }
	public override void SetPlayerPref ()
	{
        BinarySerializer.SaveObjectToDisk_2(challengeInfoDAO, serializationPrefKey);
    }

	#endregion Methods
}
