/*
 * Google Play Games backend of the cloud save. Reads and saves both open savedFileName with
 * automatic conflict resolution that keeps the entry with the longest playtime; a read then
 * fetches the bytes, and a save commits dataToSave with the played time. Each successful read or
 * write mirrors the text into PlayerPrefs under SAVE_PREF plus the user ID. A read passes that
 * mirrored copy, not the raw bytes, to cloudManager.CheckCloudData. The retried flag limits a
 * failed open to one retry RETRY_DELAY seconds later.
 */
using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GPCloudController : AbstractCloudController
{
    private ISavedGameMetadata savedGameMetadata;
    private byte[] dataToSave;
    private TimeSpan playedTime;
    private Action gameReaded;
    public const string SAVE_PREF = "CloudSave_";
    private const float RETRY_DELAY = 10f;
    private int cloudIndex;
    private int currentIndex;
    /// <summary>
    /// Nothing here sets it back to false once true; it becomes true when the saved text holds a
    /// '|'.
    /// </summary>
    private bool _accountHasData;
    /// <summary>
    /// Set by a failed open until an open succeeds, so an offline device retries once and stops;
    /// each save starts with its own retry.
    /// </summary>
    private bool retried;

    override public void ReadData()
    {
        OpenSavedGame();
    }

    override public void SaveGame(byte[] strCloudData, TimeSpan playedTime)
    {
        this.dataToSave = strCloudData;
        this.playedTime = playedTime;
        retried = false;
        _SaveGame();
    }

    override public string GetUserID()
    {        return Social.localUser.id;
    }

    private void OpenSavedGame()
    {
        ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
            savedFileName,
            DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime,
            OnSavedGameOpened);
    }

    public void OnSavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        Debug.Log("SaveGame OpenSavedGame Status: "+status);

        if (status == SavedGameRequestStatus.Success)
        {
            retried = false;
            savedGameMetadata = game;
            LoadGameData();
        }
        else
        {
            // An open failure retries once, RETRY_DELAY seconds later.
            ForceRetryOpenGame();
        }
    }

    private void _SaveGame()
    {
        ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
            savedFileName,
            DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime,
            OnSavedGameOpenedHandleSave);
    }

    /// <summary>
    /// A named wrapper so Invoke can call _SaveGame by name after the delay.
    /// </summary>
    private void SaveGameAfterOpen()
    {
        _SaveGame();
    }

    /// <summary>
    /// Invoke schedules OpenSavedGame by name after RETRY_DELAY (10 s); a second failure finds
    /// retried set and stops there.
    /// </summary>
    private void ForceRetryOpenGame()
    {
        if (retried)
        {
            return;
        }
        retried = true;
        Invoke(nameof(OpenSavedGame), RETRY_DELAY);
    }

    public void OnSavedGameOpenedHandleSave(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        Debug.Log("SaveGame OpenSavedGame to save Status: " + status);
        if (status == SavedGameRequestStatus.Success)
        {
            retried = false;
            savedGameMetadata = game;
            // Writes the bytes that SaveGame(byte[], TimeSpan) stored before opening.
            SaveGame(game, dataToSave, playedTime);
        }
        else if (!retried)
        {
            retried = true;
            Invoke(nameof(SaveGameAfterOpen), RETRY_DELAY);
        }
        else
        {
            FinishSave(false);
        }
    }

    private void SaveGame(ISavedGameMetadata game, byte[] savedData, TimeSpan totalPlaytime)
    {
        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();

        // Only the played time is updated in the metadata, and that is the value
        // UseLongestPlaytime compares when resolving conflicts.
        builder = builder
            .WithUpdatedPlayedTime(totalPlaytime);

        SavedGameMetadataUpdate updatedMetadata = builder.Build();

        ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, savedData, OnSavedGameWritten);
    }

    /// <summary>
    /// A successful commit mirrors the written bytes into PlayerPrefs under SAVE_PREF plus the user
    /// ID. A failed commit ends the save as failed and falls back to reading the cloud copy again.
    /// </summary>
    public void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        Debug.Log("SaveGameWritten:"+status);
        if (status == SavedGameRequestStatus.Success)
        {
            string data = Encoding.UTF8.GetString(dataToSave);
            PlayerPrefs.SetString(SAVE_PREF + GetUserID(), data);
            currentIndex = cloudIndex;
            FinishSave();
            Debug.Log("SaveGameWritten: Saving to CloudIndex: "+cloudIndex);
        }
        else
        {
            FinishSave(false);
            ReadData();
        }
    }

    void LoadGameData()
    {
        Debug.Log("-- OpenWithAutomaticConflictResolution --");
        ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(savedGameMetadata, OnSavedGameDataRead);
    }

    public void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data)
    {
        // Empty or missing data is only logged; the status decides what happens next.
        if (data == null || data.Length == 0)
        {
            Debug.Log("OnSavedGameDataRead: No encrypted data found!");
        }

        Debug.Log("OnSavedGameDataRead: Status"+status);
        if (status == SavedGameRequestStatus.Success)
        {
            gameReaded?.Invoke();
            string cloudData = Encoding.UTF8.GetString(data);
            // The flag is computed once. When a mirror already exists, its text decides, because
            // it is read before the line below overwrites it with the cloud text: a mirror of
            // "1|0|0" sets the flag true even if the cloud text has no '|'.
            if (!_accountHasData)
            {
                if (!PlayerPrefs.HasKey(SAVE_PREF + GetUserID()))
                    _accountHasData = cloudData.Contains('|');
                else
                    _accountHasData = PlayerPrefs.GetString(SAVE_PREF + GetUserID()).Contains('|');
            }
            PlayerPrefs.SetString(SAVE_PREF + GetUserID(), cloudData);
        }
        else
        {
            // A failed read opens again. The CheckCloudData call below still runs on both
            // branches, with whatever copy PlayerPrefs already held.
            ReadData();
        }
        cloudManager.CheckCloudData(Encoding.UTF8.GetBytes(PlayerPrefs.GetString(SAVE_PREF + GetUserID())), cloudManager.userConflict);
    }

    public void DeleteGameData()
    {
        Debug.Log("kill me in fricking codinmg");
        // The local mirror goes first. The entry is then read and, if that succeeds, overwritten
        // with the initial state; gameReaded fires either way.
        PlayerPrefs.DeleteKey(SAVE_PREF + GetUserID());
        ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(savedGameMetadata, (status, data) =>
        {
            if (status == SavedGameRequestStatus.Success)
            {
                DeleteSavedGame(status, savedGameMetadata);
                gameReaded?.Invoke();
            }
            else
            {
                Debug.Log("OnSavedGameDataRead: Could not download the asset!");
                gameReaded?.Invoke();
            }
        });
    }

    private void DeleteSavedGame(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        Debug.Log("TryingToDeleteGame to cloud");
        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();

        // One hour of played time, the same as the Game Center initial state.
        builder = builder
            .WithUpdatedPlayedTime(new TimeSpan(1, 0, 0));

        SavedGameMetadataUpdate updatedMetadata = builder.Build();
        // OnSavedGameWritten mirrors dataToSave, so it holds what is written.
        dataToSave = System.Text.UTF8Encoding.Default.GetBytes("1|0|0");
        ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, dataToSave, OnSavedGameWritten);
        Debug.Log("GameDeleted");
    }

}
