using System;
using System.Text;
using SA.iOS.GameKit;
using UnityEngine;

/// <summary>
/// Singleton that coordinates cloud login, conflict checks, saving and deleting through one
/// AbstractCloudController.
/// </summary>
public class CloudManager : Singleton<CloudManager>
{
	private AbstractCloudController cloudController; // 0x18
	private AbstractSocialController socialController;
	/// <summary>
	/// Static event, shared by every instance.
	/// </summary>
	public static System.Action UserCloudChecked; // 0x0
	public bool readCloud; // 0x20
	public bool canSave; // 0x21
	/// <summary>
	/// saving, needReSave and canSave together control whether a save starts now or is repeated
	/// later.
	/// </summary>
	public bool saving; // 0x22
	public bool needReSave; // 0x23
	/// <summary>
	/// Set when the cloud data belongs to a different user than localPlayerID.
	/// </summary>
	public bool userConflict; // 0x24
	public bool needDeleteFile; // 0x25
	public string localPlayerID; // 0x28
	public static string CLOUD_TOKEN_ID_KEY; // 0x8
	/// <summary>
	/// Cloud data held back until the user picks the cloud version on the conflict panel.
	/// </summary>
	private CloudCustomData cloudGameIfResolveWithCloud; // 0x30
	public CloudCustomData currentData; // 0x38
	/// <summary>
	/// This device's last cloud copy as its backend kept it before the read: the game it last wrote or took.
	/// </summary>
	private string deviceCloudCopy;

	// RVA: 0x8A4318 Offset: 0x8A4318 VA: 0x8A4318
	private void Start()
	{
		Init();
	}

	// RVA: 0x8A431C Offset: 0x8A431C VA: 0x8A431C
	public void Init()
	{
		cloudController = GetComponent<AbstractCloudController>();
		cloudController.Init(this);
		socialController = GetComponent<AbstractSocialController>();
		socialController.OnUserLogged += OnSocialLogged;
		TimeManager.OnInternetStateChanged += OnInternetStateChanged;
		socialController.Init();
		socialController.Authenticate();
	}

	private void OnDestroy()
	{
		TimeManager.OnInternetStateChanged -= OnInternetStateChanged;
	}

	public AbstractCloudController GetCloudController()
	{
		return cloudController;
	}

	// RVA: 0x8A4320 Offset: 0x8A4320 VA: 0x8A4320
	private void OnSocialLogged()
	{
		CheckUserID();
		LoadData();
	}

	// RVA: 0x8A4570 Offset: 0x8A4570 VA: 0x8A4570
	private void OnInternetStateChanged(bool connected)
	{
		// A connection that comes back before the cloud was read signs in again.
		if (connected && !readCloud && !socialController.IsAuthenticated())
		{
			socialController.Authenticate();
		}
	}

	// RVA: 0x8A4324 Offset: 0x8A4324 VA: 0x8A4324
	private void CheckUserID()
	{
		string cloudUserID = cloudController.GetUserID();
		localPlayerID = PlayerPrefs.GetString(CLOUD_TOKEN_ID_KEY, "");
		// The first player signed in on this device becomes the local one.
		if (string.IsNullOrEmpty(localPlayerID))
		{
			localPlayerID = cloudUserID;
			PlayerPrefs.SetString(CLOUD_TOKEN_ID_KEY, localPlayerID);
		}
		userConflict = cloudUserID != localPlayerID;
	}

	// RVA: 0x8A4608 Offset: 0x8A4608 VA: 0x8A4608
	private void SaveData(byte[] strCloudData, System.Action actionAfterSave)
	{
		cloudController.SetActionAfterSave(actionAfterSave);
		cloudController.SaveGame(strCloudData, TimeSpan.FromSeconds(StateAppManager.instance.GetPlayTime()));
	}

	// RVA: 0x8A460C Offset: 0x8A460C VA: 0x8A460C
	private void CheckDataConflict(CloudCustomData cloudData)
	{
		// Neither the current game nor the one this device last wrote or took: another device's game.
		string cloudGame = JsonUtility.ToJson(cloudData);
		if (cloudGame != JsonUtility.ToJson(currentData) && cloudGame != deviceCloudCopy)
		{
			cloudGameIfResolveWithCloud = cloudData;
			ShowConflictPanel(false);
			return;
		}
		canSave = true;
	}

	// RVA: 0x8A4960 Offset: 0x8A4960 VA: 0x8A4960
	private System.Collections.IEnumerator TryAgainShowPopup(bool userconflict)
	{
		yield return new WaitForSecondsRealtime(1f);
		ShowConflictPanel(userconflict);
	}

	// RVA: 0x8A4868 Offset: 0x8A4868 VA: 0x8A4868
	private void ShowConflictPanel(bool userConflict)
	{
		// The panel lives in the game's screens: until they are loaded, ask again a second later.
		CloudConflictPanel panel = (ScreenHandler.instance != null) ? ScreenHandler.instance.cloudConflictpanel : null;
		if (panel == null)
		{
			StartCoroutine(TryAgainShowPopup(userConflict));
			return;
		}
		panel.Show(userConflict);
		if (ManagerAnalytics.instance != null)
		{
			ManagerAnalytics.instance.FireCloudConflict((userConflict ? CloudConflictType.user_changed : CloudConflictType.old_savegame).ToString());
		}
	}

	// RVA: 0x8A4A28 Offset: 0x8A4A28 VA: 0x8A4A28
	public void LaunchOnSave(System.Action actionAfterSave = null)
	{
		if (!canSave)
		{
			return;
		}
		if (saving)
		{
			needReSave = true;
			return;
		}
		saving = true;
		needReSave = false;
		SaveData(Encoding.UTF8.GetBytes(JsonUtility.ToJson(currentData)), actionAfterSave);
	}

	// RVA: 0x8A4BE4 Offset: 0x8A4BE4 VA: 0x8A4BE4
	private void ReloadGame()
	{
		new GameObject("ReloadGame").AddComponent<ReloadGame>();
	}

	// RVA: 0x8A4C34 Offset: 0x8A4C34 VA: 0x8A4C34
	public void LaunchOnFinishSave()
	{
		saving = false;
		if (needReSave)
		{
			LaunchOnSave();
		}
	}

	// RVA: 0x8A4C48 Offset: 0x8A4C48 VA: 0x8A4C48
	public void LoadData()
	{
		deviceCloudCopy = PlayerPrefs.GetString(GPCloudController.SAVE_PREF + cloudController.GetUserID());
		cloudController.ReadData();
	}

	// RVA: 0x8A4C4C Offset: 0x8A4C4C VA: 0x8A4C4C
	public void CheckCloudData(byte[] strLoadedData, bool userConflict)
	{
		readCloud = true;
		CloudCustomData cloudData = null;
		if (strLoadedData != null && strLoadedData.Length > 0)
		{
			try
			{
				cloudData = JsonUtility.FromJson<CloudCustomData>(Encoding.UTF8.GetString(strLoadedData));
			}
			catch (Exception)
			{
			}
			if (cloudData == null && ManagerAnalytics.instance != null)
			{
				ManagerAnalytics.instance.FireCloudLoadingError();
			}
		}
		if (cloudData == null)
		{
			// With no game in the cloud a new player simply becomes the local one.
			if (userConflict)
			{
				ResetUserConflictNoGame();
			}
			canSave = true;
		}
		else if (userConflict)
		{
			cloudGameIfResolveWithCloud = cloudData;
			ShowConflictPanel(true);
		}
		else
		{
			CheckDataConflict(cloudData);
		}
		if (needDeleteFile)
		{
			DeleteCloud();
		}
		UserCloudChecked?.Invoke();
	}

	// RVA: 0x8A3F30 Offset: 0x8A3F30 VA: 0x8A3F30
	public void ApplyCloudDataButton()
	{
		if (cloudGameIfResolveWithCloud == null)
		{
			return;
		}
		currentData = cloudGameIfResolveWithCloud;
		cloudGameIfResolveWithCloud = null;
		if (userConflict)
		{
			ResetUserConflictNoGame();
		}
		canSave = true;
		ManagerSaveGame.instance.SaveGameToFileFromCloud(ReloadGame);
	}

	// RVA: 0x8A4E64 Offset: 0x8A4E64 VA: 0x8A4E64
	public void DeleteCloud()
	{
		// The backend deletes what it has opened, so a delete asked for before the cloud was read
		// waits for the read.
		if (!readCloud)
		{
			needDeleteFile = true;
			return;
		}
		needDeleteFile = false;
		if (cloudController is GPCloudController gpCloud)
		{
			gpCloud.DeleteGameData();
		}
		else if (cloudController is GCCloudController gcCloud)
		{
			ISN_GKSavedGame.fetchSavedGames(res =>
			{
				ISN_GKSavedGame game = res.IsSucceeded ? Array.Find(res.SavedGames, g => g.Name == gcCloud.savedFileName) : null;
				if (game != null)
				{
					gcCloud.DeleteSavedGame(game);
				}
			});
		}
	}

	// RVA: 0x8A4FF4 Offset: 0x8A4FF4 VA: 0x8A4FF4
	public void ResetUserConflictNoGame()
	{
		localPlayerID = cloudController.GetUserID();
		PlayerPrefs.SetString(CLOUD_TOKEN_ID_KEY, localPlayerID);
		userConflict = false;
	}

	// RVA: 0x8A50BC Offset: 0x8A50BC VA: 0x8A50BC
	static CloudManager()
	{
		CLOUD_TOKEN_ID_KEY = "CloudTokenID";
	}

	/// <summary>
	/// The two reasons the conflict panel can be shown.
	/// </summary>
	private enum CloudConflictType
	{
		user_changed = 0,
		old_savegame = 1,
	}
}
