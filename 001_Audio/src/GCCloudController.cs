/*
 * Game Center backend of the cloud save, built on ISN_GKSavedGame. Reads and saves both start in
 * LoadSavedGame, which fetches the saved games and looks for the entry named savedFileName. A
 * missing entry or empty data restarts the time and, when a save is pending, writes the initial
 * state "1|0|0". Found data goes to OnSaveComplete, which hands it to cloudManager on a read or
 * writes the pending bytes on a save. A non-null dataToSave is what marks a save as pending, and
 * static timer flags let Update run one delayed second load.
 */
using System;
using System.Text;
using UnityEngine;
using SA.iOS.GameKit;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GCCloudController : AbstractCloudController
{
    private ISN_GKSavedGame savedGame;
    /// <summary>
    /// Non-null only while a save waits for the load to finish; OnSaveComplete clears it before
    /// writing.
    /// </summary>
    private byte[] dataToSave;
    private TimeSpan playedTime;

	static float StartTime;
	/// <summary>
	/// Static, so shared by every instance of this controller; each save or read sets TakeTime,
	/// FirstTry and SecondTry again.
	/// </summary>
	static bool TakeTime, TryAgain, FirstTry, SecondTry;

    override public void SaveGame(byte[] strCloudData, TimeSpan playedTime)
    {
        this.dataToSave = strCloudData;
        this.playedTime = playedTime;
        _SaveGame();
    }

    private void _SaveGame()
	{
		TakeTime = true;

		LoadSavedGame();
		StartTime = Time.time+5; SecondTry = true; FirstTry = true;
	}

    override public string GetUserID()
	{        return Social.localUser.id;
	}

    override public void ReadData()
    {
        TakeTime = true;
        LoadSavedGame();
        StartTime = Time.time + 5; FirstTry = true; SecondTry = true;;
    }
    /// <summary>
    /// Each of the two phases waits until Time.time - StartTime reaches 5, with StartTime already
    /// set 5 s ahead, so each waits 10 s. A read started at t = 3 sets StartTime to 8; the first
    /// phase fires at t = 13 and sets 18; the second calls LoadSavedGame at t = 23. A load that
    /// succeeds first clears TakeTime, so the first phase never fires.
    /// </summary>
    private void Update()
	{		if (TakeTime)
		{
			float elapsed = Time.time - StartTime;

			if (elapsed >= 5)
			{
				if (FirstTry)
				{
					FirstTry = false;

					TakeTime = false;
					TryAgain = true;
					StartTime = Time.time+5;
				}
			}
		}

		if (TryAgain)
		{
			float elapsed = Time.time - StartTime;

			if (elapsed >= 5)
			{
				if (SecondTry)
				{
					SecondTry = false;
					TryAgain = false;

					LoadSavedGame();
					StartTime = Time.time + 5;
				}
			}
		}

	}

    //------------------------------------------
    void LoadSavedGame()
	{
		StartTime = Time.time + 5;
		ISN_GKSavedGame.fetchSavedGames(res =>
		{

			if (!res.IsSucceeded) {
                Debug.Log("LoadSavedGame - Fetch Error:" + res);

                Debug.Log(res.Error.Code);

                foreach (var d in res.Error.Data)
                {
                    Debug.Log(d.Key + ": " + d.Value);
                }

                // Only a fetch error during the first try shows the confirmation panel, by
                // activating its parent.
                if(FirstTry)
                TimeManager.instance.confirmationPanel.transform.parent.gameObject.SetActive(true);
                return;
			}

			// Saved games array...
			var savedGames = res.SavedGames;

			Debug.Log("LoadSavedGame - SavedGames.Length: " + savedGames?.Length);

			if (savedGames == null || savedGames.Length == 0) {
				Debug.Log("Saved Games not found");
                playedTime = new TimeSpan(1, 0, 0);
                TimeManager.instance.RestartTime();
                // The initial state is written only when a save is pending. Its bytes stay in
                // dataToSave, so a later load, such as the one from Update, finds the entry and
                // writes them.
                if(dataToSave != null)
                 this.SaveGame("1|0|0", playedTime, FirstTry, true);
                return;
			}

            int pos = 0; bool exist = false;
			foreach(ISN_GKSavedGame game in savedGames)
			{
				Debug.Log("["+pos+"]"+" SavedGame:" + game.Name + " - Modification time: " + savedGames[pos].ModificationDate);

					if (game.Name == savedFileName)
						exist = true;
				pos++;
			}


            if (!exist)
            {
                Debug.Log("Save from initialState");
                playedTime = new TimeSpan(1, 0, 0);
                TimeManager.instance.RestartTime();
                if (dataToSave != null)
                    this.SaveGame("1|0|0", playedTime, FirstTry, true);
                StartTime = Time.time + 5;
                return;
            }

            // The entry with the save's name is loaded.
            savedGame = Array.Find(savedGames, g => g.Name == savedFileName);

			savedGame.loadSavedGameData(loadResult => {

				if (!loadResult.IsSucceeded) {
					Debug.Log("LoadSavedGame - Load Error: " + loadResult);
					this.OnSaveError(loadResult.Error);
					return;
				}

				Debug.Log("SavedGame loaded! content: " + (loadResult.SavedData != null ? Encoding.UTF8.GetString(loadResult.SavedData) : "null"));

                // Empty data is treated as no save, with the same reset as a missing entry.
                if (loadResult.SavedData == null)
                {
                    playedTime = new TimeSpan(1, 0, 0);
                    TimeManager.instance.RestartTime();
                    if (dataToSave != null)
                        this.SaveGame("1|0|0", playedTime, FirstTry, true);
                    return;
                }

                // A successful load clears TakeTime so Update's first phase does not start the
                // second load.
                TakeTime = false; StartTime = default;
                this.OnSaveComplete("LoadSavedGame", loadResult.SavedData);
            });
		});
	}

    /// <summary>
    /// The only write: the text goes under the save's name as UTF-8 bytes. The initial state is
    /// not the save asked for, so only the write of the save's own data ends the save, or an error.
    /// </summary>
    private void SaveGame(string data, TimeSpan playedTime, bool firstTry, bool initialState)
    {
        Debug.Log("GC SaveGame" + (initialState ? " initial state" : "") + (firstTry ? "" : " (retry)") + ", played time: " + playedTime);
        ISN_GKSavedGame.saveGameData(savedFileName, Encoding.UTF8.GetBytes(data), res =>
        {
            if (!res.IsSucceeded)
            {
                this.OnSaveError(res.Error);
                return;
            }
            if (!initialState)
                FinishSave();
        });
    }

    /// <summary>
    /// A failed load or write ends the save as failed, as a failed Google Play save does.
    /// </summary>
    private void OnSaveError(ISN_Error error)
    {
        Debug.Log("GC SavedGame Error: " + error.Code + " " + error.FullMessage);
        FinishSave(false);
    }

    /// <summary>
    /// A save waiting for the load writes its data now; a plain read hands the bytes on.
    /// </summary>
    private void OnSaveComplete(string tag, byte[] data)
    {
        Debug.Log(tag + " complete");
        if (dataToSave == null)
        {
            cloudManager.CheckCloudData(data, cloudManager.userConflict);
            return;
        }
        // Cleared before the write, so a load after this one counts as a read.
        string pending = Encoding.UTF8.GetString(dataToSave);
        dataToSave = null;
        this.SaveGame(pending, playedTime, FirstTry, false);
    }

    public void DeleteSavedGame(ISN_GKSavedGame game)
    {
        // The entry is passed as the only conflicting game, with an empty second array. The
        // callback logs DeletedCount and writes an in-game log line only on success.
        ISN_GKSavedGame.resolveConflictingSavedGames(new ISN_GKSavedGame[] { game }, new ISN_GKSavedGame[] { }, resolveResult =>
        {
            if (!resolveResult.IsSucceeded)
            {
                Debug.Log("Resolve Conflicting Failed: " + "Resolved: " + resolveResult.Game.Name + ", Error:" + resolveResult.Error.FullMessage);
                return;
            }

            Debug.Log("Resolve Conflicting: " + "Resolved: " + resolveResult.Game.Name + ", Deleted: " + resolveResult.DeletedCount);

            AIM_IngameLog.NewLog?.Invoke("GC Delete SavedGame", LogType.Log);
        });
    }
}
