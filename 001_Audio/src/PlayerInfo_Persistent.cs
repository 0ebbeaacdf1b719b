/*
 * Holds the player's profile and stores it the same way as the challenge records: a binary copy of
 * playerInfoDAO, then an XML file, then the base step. Loading replaces playerInfoDAO from the XML
 * file. Settings such as currency, selected car, language, volume, driving assists and ad or
 * rating flags are static, so all instances share one set. Both constructors set slot 1 and call
 * Init with it.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerInfo_Persistent : Data_Persistent
{
	public PlayerInfo_DAO playerInfoDAO;

	/// <summary>
	/// The player's current values, shared by every PlayerInfo_DAO.
	/// </summary>
	public static float _totalMetersDriven;
	public static int _totalCurrency;
	public static CarID _selectedCar;
	/// <summary>
	/// Stays NONE until some code assigns a language.
	/// </summary>
	public static LocalizationManager.Language _currentLanguage = LocalizationManager.Language.NONE;
	public static float _musicVolume = 1f;
	public static BrireVio.Utils.UnitSystem _units;
	public static ControlType _controlType;
	public static AIM_CarInput.DrivingAssistsMode _absMode;
	public static AIM_CarInput.DrivingAssistsMode _tcMode;
	public static AIM_CarInput.DrivingAssistsMode _espMode;
	public static ManagerAnalytics.PhotoMode_Use _photoModeUse;
	public static ManagerAnalytics.Camera_Use _cameraUse;
	public static bool _usedFlyFeature;
	public static bool _hasRemoveAds;
	public static bool _starterPackConsumed;
	public static bool _starterPackDoorShowed;
	public static bool _rateUsclicked;
	public static bool _rateUsShowed;
	public static int _offerRemoveAdshowed = -1;
	public static bool firstSession;

	/// <summary>
	/// This is read-only here, but _musicVolume is public and can be written directly.
	/// </summary>
	public static float musicVolume
	{
		get { return _musicVolume; }
	}

	/// <summary>
	/// The older record's profile: balance, selected car and distance are the current values.
	/// </summary>
	public string playerName;
	public int[] paintColorsInts_hexVersion;
	public bool setDirty;
	public int equipedBackpack;
	public PlayerRunningStats playerRunningStats = new PlayerRunningStats();

	/// <summary>
	/// Backed by a static field, so setting it on any instance changes it for every instance; the
	/// save methods below write playerInfoDAO, not these statics.
	/// </summary>
	public int currencyQuantity
	{
		get { return _totalCurrency; }
		set { _totalCurrency = value; }
	}

	public CarID carIDSelected
	{
		get { return _selectedCar; }
		set { _selectedCar = value; }
	}

	#region Methods (5)

	// Public Methods (5) 

	public PlayerInfo_Persistent ()
	{
		playerInfoDAO = new PlayerInfo_DAO ();
		slot = 1;
		Init(slot);
	}

	/// <summary>
	/// Uses the caller's DAO instead of creating one, so the caller and this wrapper share the same
	/// object.
	/// </summary>
	public PlayerInfo_Persistent (PlayerInfo_DAO dao)
	{
		playerInfoDAO = dao;
		slot = 1;
		Init(slot);
	}
	//Set data
	public override void SetDataToFileAndCloud ()
	{
		SetPlayerPref ();
		FileHandler.PlayerDataToXMLFile (prefKey, playerInfoDAO);
        base.SetDataToFileAndCloud();
    }
	public override void SetDataToFileFromString ()
	{
		SetPlayerPref ();
		FileHandler.PlayerDataToXMLFile (prefKey, playerInfoDAO);
        base.SetDataToFileFromString();
    }
    //Get Data
    public override bool GetDataFromFile (){
		playerInfoDAO = (PlayerInfo_DAO)FileHandler.XMLFileToPlayerData (prefKey, typeof(PlayerInfo_DAO));

        return base.GetDataFromFile();
    }
	public override void SetPlayerPref ()
	{
        BinarySerializer.SaveObjectToDisk_2(playerInfoDAO, serializationPrefKey);
	}

	#endregion Methods
}
