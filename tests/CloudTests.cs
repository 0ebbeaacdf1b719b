/*
 * Exercises cloud saving, sign-in and leaderboards by building Unity objects and stepping frames
 * with Host. Each test sets Application.internetReachability, creates the start scene or places
 * the components it needs, and advances frames. It then asserts on CloudManager flags, on the
 * device copy kept in PlayerPrefs, and on files written under saveDir. Several tests simulate a
 * relaunch with Host.Quit and Host.Reset on the same folder or on a second one. The constructor
 * clears static callbacks so handlers from one test don't run in another.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GooglePlayGames;
using SA.iOS.GameKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

public class CloudTests : World
{
    /// <summary>
    /// Local-area reachability is the value the tests use for online; each test assigns it before
    /// starting, and SignInFollowsTheConnection shows sign-in failing before it is set.
    /// </summary>
    private const NetworkReachability Online = NetworkReachability.ReachableViaLocalAreaNetwork;
    /// <summary>
    /// The device-side copy of the cloud data, read from PlayerPrefs under the local player's key;
    /// comparing it with Json(...) shows what the last finished save wrote.
    /// </summary>
    private static string DeviceCopy => PlayerPrefs.GetString("CloudSave_local-player");
    /// <summary>
    /// Reads a Game Center saved game by name from the GameCenter folder under saveDir, so tests
    /// can check what GCCloudController wrote.
    /// </summary>
    private string GameCenterSave(string name) => File.ReadAllText(Path.Combine(saveDir, "GameCenter", name));

    public CloudTests()
    {
        // These static callbacks outlive a test instance; clearing them stops a handler such as
        // the check counter from an earlier test from firing here.
        CloudManager.UserCloudChecked = null;
        TimeManager.OnInternetStateChanged = null;
        LV_LoadingManager.OnLoadingDisabled = null;
    }

    // The start object, online: signed in to Google Play Games and the cloud read.
    private static CloudManager StartOnline()
    {
        // Set before the scene is created so startup sees a connection; the four frames give
        // sign-in and the first cloud read time to finish before the instance is returned.
        Application.internetReachability = Online;
        StartScene.Create();
        Host.Frames(4);
        return CloudManager.instance;
    }

    /// <summary>
    /// Builds the JSON a save is expected to hold for one key: the value goes into a
    /// CloudCustomData as UTF-8 bytes and is serialized with JsonUtility, the form DeviceCopy is
    /// compared with.
    /// </summary>
    private static string Json(string key, string value)
    {
        CloudCustomData data = new CloudCustomData();
        data.AddValue(key, Encoding.UTF8.GetBytes(value));
        return JsonUtility.ToJson(data);
    }

    // A time manager whose confirmation panel sits, hidden, under its dialog.
    private static GameObject PlaceTimeManager()
    {
        // The dialog starts inactive; AFailedGameCenterFetch reads the dialog's own activeSelf, so
        // showing the child confirmation is expected to activate this parent.
        GameObject dialog = new GameObject("CloudDialog");
        dialog.SetActive(false);
        GameObject confirmation = new GameObject("Confirmation");
        confirmation.transform.SetParent(dialog.transform);
        Place<ManagerTime>("Time", t => t.confirmationPanel = confirmation);
        return dialog;
    }

    /// <summary>
    /// The GCCloudController saves under the name SaveGame, which GameCenterSave then reads back
    /// from disk.
    /// </summary>
    private static CloudManager PlaceGameCenterCloud() => Place<CloudManager>("Cloud", c =>
    {
        c.gameObject.AddComponent<GCCloudController>().savedFileName = "SaveGame";
        c.gameObject.AddComponent<GameCenterController>();
    });

    [Fact]
    public void SignInFollowsTheConnection()
    {
        // Records callback order: the offline attempt is expected to report failure before the
        // online one reports success.
        var events = new List<string>();
        GooglePlayController google = Place<GooglePlayController>("Social");
        google.OnUserLogged = () => events.Add("logged");
        google.OnUserLoggedFailed = () => events.Add("failed");

        // The first attempt runs before reachability is set to online, so it must not
        // authenticate.
        google.Authenticate();
        Assert.False(google.IsAuthenticated());
        Application.internetReachability = Online;
        google.Authenticate();

        Assert.True(google.IsAuthenticated());
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.Equal(new[] { "failed", "logged" }, events);
    }

    [Fact]
    public void AnotherPlayersCloudGameWaitsUntilTheCloudVersionIsPicked()
    {
        // A different player's token; after reading an empty cloud the test expects it replaced by
        // local-player.
        PlayerPrefs.SetString(CloudManager.CLOUD_TOKEN_ID_KEY, "player-a");
        CloudManager cloud = StartOnline();
        // An empty cloud: the player signed in simply becomes this device's player.
        Assert.True(cloud.readCloud && cloud.canSave && !cloud.userConflict);
        Assert.Equal("local-player", PlayerPrefs.GetString(CloudManager.CLOUD_TOKEN_ID_KEY));
        cloud.currentData.AddValue("player", Encoding.UTF8.GetBytes("level 7"));
        bool saved = false;
        // The callback runs when the save finishes; three frames are enough for saved to flip and
        // saving to clear.
        cloud.LaunchOnSave(() => saved = true);
        Host.Frames(3);
        Assert.True(saved);
        Assert.False(cloud.saving);
        Assert.Equal(Json("player", "level 7"), DeviceCopy);
        // CloudTest deletes only Game Center saves.
        new GameObject("CloudTest").AddComponent<CloudTest>().DeleteCloud();
        Host.Frames(3);
        Host.Quit();

        // The next launch: another player had played on this device.
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        PlayerPrefs.SetString(CloudManager.CLOUD_TOKEN_ID_KEY, "player-a");
        int checks = 0;
        // Counts cloud checks; this launch is expected to make exactly one.
        CloudManager.UserCloudChecked = () => checks++;
        cloud = StartOnline();

        Assert.Equal(1, checks);
        Assert.True(cloud.userConflict);
        // The conflict panel comes with the game's screens; the manager asks again until they are in.
        GameObject screens = new GameObject("Screens");
        screens.SetActive(false);
        screens.AddComponent<Canvas>();
        screens.AddComponent<CanvasGroup>();
        screens.AddComponent<GameScreenHandler>().eventSystem = Place<EventSystem>("EventSystem");
        GameObject panelObject = new GameObject("CloudConflict");
        panelObject.AddComponent<Canvas>();
        panelObject.AddComponent<GraphicRaycaster>().enabled = false;
        CloudConflictPanel panel = panelObject.AddComponent<CloudConflictPanel>();
        panel.lbContent = panelObject.AddComponent<Text>();
        panelObject.transform.SetParent(screens.transform);
        screens.SetActive(true);
        // Forty-five frames give the manager's repeated asking time to find the panel; the test
        // doesn't pin the exact frame.
        Host.Frames(45);
        Assert.True(panel.IsShowed());
        // Both checks are needed: the first alone would pass if localization returned the key
        // unchanged.
        Assert.Equal(LocalizationManager.instance.GetLocalizedText("str_cloud_new_user"), panel.lbContent.text);
        Assert.NotEqual("str_cloud_new_user", panel.lbContent.text);
        // While the conflict is open, saving is blocked and the data is still the empty local one,
        // so the cloud's player value is absent until it is picked.
        Assert.False(cloud.canSave);
        Assert.Null(cloud.currentData.GetValueFromKey("player"));
        // Taking the cloud copy loads its data, clears the conflict, reopens saving and keeps
        // local-player as the token; three frames later the pre-start scene is expected to be
        // loaded.
        cloud.ApplyCloudDataButton();
        Assert.Equal("level 7", Encoding.UTF8.GetString(cloud.currentData.GetValueFromKey("player")));
        Assert.False(cloud.userConflict);
        Assert.True(cloud.canSave);
        Assert.Equal("local-player", PlayerPrefs.GetString(CloudManager.CLOUD_TOKEN_ID_KEY));
        Host.Frames(3);
        Assert.True(SceneManager.GetSceneByName(Scenes.LV_000PreStart.ToString()).isLoaded);
    }

    [Fact]
    public void ASaveAskedForWhileSavingRunsWhenTheFirstEnds()
    {
        Application.internetReachability = Online;
        StartScene.Create();
        CloudManager cloud = CloudManager.instance;
        // Asked for before any start frame has run, the save does not start and saving stays
        // false.
        cloud.LaunchOnSave();
        Assert.False(cloud.saving);
        Host.Frames(4);

        cloud.currentData.AddValue("player", Encoding.UTF8.GetBytes("level 1"));
        // This request arrives while the first save is in flight, so it only raises needReSave;
        // the first save writes level 1, and two frames later the rerun writes the data as it then
        // stood, level 2.
        cloud.LaunchOnSave();
        cloud.currentData.AddValue("player", Encoding.UTF8.GetBytes("level 2"));
        cloud.LaunchOnSave();
        Assert.True(cloud.saving && cloud.needReSave);
        Host.Frames(2);
        Assert.Equal(Json("player", "level 1"), DeviceCopy);
        Host.Frames(2);

        Assert.Equal(Json("player", "level 2"), DeviceCopy);
        Assert.False(cloud.saving || cloud.needReSave);
    }

    [Fact]
    public void AFailedSaveEndsSoTheNextGoesThroughAndAnEarlierFailedReadLeavesItsRetry()
    {
        CloudManager cloud = StartOnline();
        AbstractCloudController google = cloud.GetCloudController();
        // With an empty file name the controller's open fails; the read started next is expected
        // to fail and leave a retry pending.
        google.savedFileName = "";
        cloud.LoadData();
        Host.Frames(2);
        cloud.currentData.AddValue("player", Encoding.UTF8.GetBytes("level 1"));
        cloud.LaunchOnSave();
        Host.Frames(2);
        // Restoring the name before the 305 frames lets the pending work go through, so level 1
        // reaches the device copy.
        google.savedFileName = "SaveGame";
        Host.Frames(305);
        Assert.Equal(Json("player", "level 1"), DeviceCopy);

        // Opened in vain twice, the save ends, and the next one is saved.
        google.savedFileName = "";
        cloud.LaunchOnSave();
        // The name stays empty through the whole wait, so the save gives up and saving clears
        // instead of blocking the next save.
        Host.Frames(305);
        Assert.False(cloud.saving);
        google.savedFileName = "SaveGame";
        cloud.currentData.AddValue("player", Encoding.UTF8.GetBytes("level 2"));
        cloud.LaunchOnSave();
        Host.Frames(4);
        Assert.Equal(Json("player", "level 2"), DeviceCopy);
    }

    [Fact]
    public void ItsOwnCloudGameIsNoConflictAndANewDeviceThatTakesItKeepsItsRecordsInTheManagers()
    {
        CloudManager cloud = StartOnline();
        // A recognizable currency value is saved so that the second device can later be checked
        // for it.
        ManagerSaveGame.instance.GetPersistent<PlayerInfo_DAO>().totalCurrency = 7777;
        ManagerSaveGame.instance.SaveGame();
        Host.Frames(4);
        Assert.False(cloud.saving);
        Host.Quit();
        // The same device again: the cloud game it wrote is no conflict.
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        // canSave being true means no conflict was raised for the device's own cloud game.
        Assert.True(StartOnline().canSave);
        Host.Quit();

        // Another device: its own save folder, the same cloud.
        string device = Path.Combine(saveDir, "device2");
        Directory.CreateDirectory(Path.Combine(device, "GooglePlayGames"));
        // Copying only the Google Play Games save gives the new device the same cloud game while
        // the rest of its folder starts empty.
        File.Copy(Path.Combine(saveDir, "GooglePlayGames", "SaveGame"), Path.Combine(device, "GooglePlayGames", "SaveGame"));
        Host.Reset(device, Enum.GetNames(typeof(Scenes)));
        // The static currency is cleared so that 7777 can only come back through the cloud data.
        PlayerInfo_Persistent._totalCurrency = 0;
        // A cloud game the new device didn't write raises a conflict, so saving stays blocked
        // until it is resolved.
        Assert.False(StartOnline().canSave);
        new GameObject("CloudTest").AddComponent<CloudTest>().ResolveConflictWithCloudButton();
        Host.Frames(3);

        Assert.Equal(7777, ManagerSaveGame.instance.GetPersistent<PlayerInfo_DAO>().totalCurrency);
        // The managers take the records taken: a win, a blueprint and a daily reward are saved with them.
        ManagerChallengeData.instance.NotifyChallengeCompleted(ChallengeID.radar_1);
        Assert.True(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));
        Blueprint blueprint = Place<Blueprint>("Blueprint", b => { b.blueprint = BlueprintID.car_005_01; b.gameObject.AddComponent<Audio.ManagerAudio.GameplayFX_AudioEvent>(); });
        // One frame lets the placed blueprint set itself up before the player-tagged collider
        // triggers its pickup.
        Host.Frame();
        blueprint.SendMessage("OnTriggerEnter", new GameObject("Car") { tag = "Player" }.AddComponent<CapsuleCollider>());
        Assert.Equal(1, ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_005).blueprintCounter);
        ManagerRewards.instance.ClaimNextDailyReward();
        Host.Quit();
        // Relaunching on the same device folder shows the win, blueprint and daily reward were
        // written to disk, not only held in memory.
        Host.Reset(device, Enum.GetNames(typeof(Scenes)));
        StartScene.Create();
        Assert.Equal(1, ManagerChallengeData.instance.GetNumOfChallengesCompleted());
        Assert.True(ManagerBlueprint.instance.GetBlueprintInfoByID(BlueprintID.car_005_01).persistentData.owned);
        Assert.False(ManagerRewards.instance.IsDailyRewardReadyToBeClaimed());
    }

    [Fact]
    public void ADeleteAskedForBeforeTheReadLeavesTheInitialStateOnceRead()
    {
        Application.internetReachability = Online;
        StartScene.Create();
        // Asked for before the first read, the delete is only flagged; six frames later the read
        // has run, the flag is cleared and the device copy holds the initial-state string.
        CloudManager.instance.DeleteCloud();
        Assert.True(CloudManager.instance.needDeleteFile);

        Host.Frames(6);

        Assert.False(CloudManager.instance.needDeleteFile);
        Assert.Equal("1|0|0", DeviceCopy);
    }

    [Fact]
    public void GameCenterStartsAMissingSaveFromTheInitialStateThenWritesThePendingDataAndAFailedSaveEnds()
    {
        Application.internetReachability = Online;
        PlaceTimeManager();
        Place<ManagerSaveGame>("SaveGame");
        CloudManager cloud = PlaceGameCenterCloud();
        Host.Frames(2);
        // Two frames in, no cloud read has completed.
        Assert.False(cloud.readCloud);

        // Another save sits before the game's own in the list.
        ISN_GKSavedGame.saveGameData("Autosave", Encoding.UTF8.GetBytes("old"), r => { });
        string data = Json("player", "level 3");
        // SaveGame doesn't exist yet, so it is first created with the initial-state string; only
        // after 75 more frames at the 0.3 step is the pending data written.
        cloud.GetComponent<GCCloudController>().SaveGame(Encoding.UTF8.GetBytes(data), TimeSpan.FromHours(2));
        Host.Frames(2);
        Assert.Equal("1|0|0", GameCenterSave("SaveGame"));
        Host.Frames(75, 0.3f);
        Assert.Equal(data, GameCenterSave("SaveGame"));

        // A read hands the game's save on: unlike the empty local data, it is held.
        cloud.LoadData();
        Host.Frames(3);
        Assert.True(cloud.readCloud);
        // The cloud data read is held rather than applied, so canSave stays false until
        // ApplyCloudDataButton takes it.
        Assert.False(cloud.canSave);
        cloud.ApplyCloudDataButton();
        Assert.Equal("level 3", Encoding.UTF8.GetString(cloud.currentData.GetValueFromKey("player")));

        // A save whose game is deleted before it is read fails, and ends.
        Place<StateAppManager>("State");
        // Deleting just before the save makes the save fail; saving must still end within three
        // frames.
        cloud.DeleteCloud();
        cloud.LaunchOnSave();
        Host.Frames(3);
        Assert.False(cloud.saving);
    }

    [Fact]
    public void AFailedGameCenterFetchShowsTheConfirmationAndRetriesOnce()
    {
        GameObject dialog = PlaceTimeManager();
        GCCloudController gc = Place<GCCloudController>("GC", c => c.savedFileName = "SaveGame");
        int fetchErrors = 0;
        // Fetch failures are counted through the log, and the handler is removed in finally so it
        // cannot count messages from other tests.
        Application.LogCallback count = (text, stack, type) => { if (text.StartsWith("LoadSavedGame - Fetch Error")) fetchErrors++; };
        Application.logMessageReceived += count;
        try
        {
            gc.ReadData();
            Host.Frame();
            Assert.True(dialog.activeSelf);
            Assert.Equal(1, fetchErrors);
            // After this long wait exactly one more fetch error is expected: one retry, not a
            // repeating loop.
            Host.Frames(120, 0.3f);
        }
        finally
        {
            Application.logMessageReceived -= count;
        }
        Assert.Equal(2, fetchErrors);
    }

    [Fact]
    public void CloudTestButtonsSaveTheGameLogAndDeleteTheFirstGameCenterSave()
    {
        Application.internetReachability = Online;
        PlaceTimeManager();
        Place<ManagerSaveGame>("SaveGame");
        PlaceGameCenterCloud();
        Host.Frames(2);
        // Autosave is saved first so it lists before SaveGame; the log line and the one remaining
        // file show the buttons read and deleted that first entry, not the game's own.
        ISN_GKSavedGame.saveGameData("Autosave", Encoding.UTF8.GetBytes("old"), r => { });
        ISN_GKSavedGame.saveGameData("SaveGame", Encoding.UTF8.GetBytes("1|0|0"), r => { });
        Host.Frame();
        CloudTest buttons = new GameObject("CloudTest").AddComponent<CloudTest>();
        var log = new List<string>();
        Application.LogCallback collect = (text, stack, type) => log.Add(text);
        Application.logMessageReceived += collect;
        try
        {
            buttons.SaveButton();
            buttons.LoadButton();
            Host.Frames(2);
            buttons.DeleteCloud();
            Host.Frames(2);
        }
        finally
        {
            Application.logMessageReceived -= collect;
        }

        // SaveButton is expected to write the player info save file to disk.
        Assert.True(File.Exists(Path.Combine(saveDir, "PlayerInfo_DAO.sav")));
        Assert.Contains("Reading newer:Autosave", log);
        Assert.Equal(new[] { "SaveGame" }, Directory.GetFiles(Path.Combine(saveDir, "GameCenter")).Select(Path.GetFileName));
    }

    [Fact]
    public void LeaderboardsReportWholeScoresAndOpenOnlyForASignedInPlayer()
    {
        // The Local platform records leaderboard UI openings and reported scores, which is how
        // these asserts see the controllers' effects.
        Local platform = (Local)Social.Active;
        // Without a connection the request is refused, so no UI opening is counted.
        new GPLeaderboardController().ShowLeaderboards();
        Assert.Equal(0, platform.leaderboardUIShown);

        Application.internetReachability = Online;
        new GPLeaderboardController().ShowLeaderboad(GPGSIds.leaderboard_trial_1);
        new GCLeaderboardController().UploadScore(12.9f, GPGSIds.leaderboard_radar_1);
        new GPLeaderboardController().UploadScore(7.5f, GPGSIds.leaderboard_radar_2);

        Assert.Equal(1, platform.leaderboardUIShown);
        // Scores are reported as whole numbers by dropping the fraction: 12.9 becomes 12 and 7.5
        // becomes 7, so this is truncation, not rounding.
        Assert.Equal(new long[] { 12, 7 }, platform.reportedScores.Select(s => s.value));
        Assert.Equal(new[] { GPGSIds.leaderboard_radar_1, GPGSIds.leaderboard_radar_2 }, platform.reportedScores.Select(s => s.leaderboardID));
    }

    [Fact]
    public void TheManagerPreloadsTheTwelveBoardsOnceSignedIn()
    {
        // Placed before any sign-in, this manager's topScores stays empty; it is destroyed right
        // away so it cannot be the instance read below.
        ManagerLeaderboard offline = Place<ManagerLeaderboard>("Offline", m => m.leaderboardController = new GPLeaderboardController());
        Assert.Empty(offline.leaderboardController.topScores);
        UnityEngine.Object.DestroyImmediate(offline.gameObject);

        StartOnline();
        ManagerLeaderboard manager = ManagerLeaderboard.instance;

        string[] boards =
        {
            GPGSIds.leaderboard_trial_1, GPGSIds.leaderboard_trial_2, GPGSIds.leaderboard_trial_3, GPGSIds.leaderboard_trial_4,
            GPGSIds.leaderboard_radar_1, GPGSIds.leaderboard_radar_2, GPGSIds.leaderboard_radar_3, GPGSIds.leaderboard_radar_4,
            GPGSIds.leaderboard_destruction_1, GPGSIds.leaderboard_destruction_2, GPGSIds.leaderboard_destruction_3, GPGSIds.leaderboard_destruction_4,
        };
        // The keys must match in this order: four trial, four radar, then four destruction boards,
        // and the platform is expected to have been asked for the same list.
        Assert.Equal(boards, manager.leaderboardController.topScores.Keys);
        Assert.Equal(boards, ((PlayGamesPlatform)Social.Active).loadedBoards);
    }

    [Fact]
    public void CloudDataReplacesAKeysBytesAndHasNoneForAnUnknownKey()
    {
        CloudCustomData data = new CloudCustomData();
        data.AddValue("player", new byte[] { 1 });
        data.AddValue("cars", new byte[] { 2 });
        // Adding an existing key replaces its bytes instead of adding an entry, so the count stays
        // at two.
        data.AddValue("player", new byte[] { 3 });

        Assert.Equal(new byte[] { 3 }, data.GetValueFromKey("player"));
        Assert.Equal(2, data.cloudCustomDictionary.Count);
        Assert.Null(data.GetValueFromKey("garage"));
    }

    [Fact]
    public void TheLeaderboardButtonOpensTheBoardsForTheEntryPointEntered()
    {
        StartOnline();
        UILeaderBoardButton button = Place<UILeaderBoardButton>("LeaderboardButton", b =>
        {
            b.gameObject.AddComponent<Button>();
            b.imageSprite = b.gameObject.AddComponent<Image>();
        });
        ChallengeEntryPointTrigger entry = Place<ChallengeEntryPointTrigger>("Entry", e => e.forchallengeID = ChallengeID.radar_1);
        GameObject car = new GameObject("Car") { tag = "Player" };
        // A player-tagged collider entering the radar_1 entry point sets the challenge the button
        // will open; the following frame lets that settle before the click.
        entry.SendMessage("OnTriggerEnter", car.AddComponent<CapsuleCollider>());
        Host.Frame();

        // The click goes through ExecuteEvents as the event system would send it, and exactly one
        // leaderboard UI opening is expected.
        ExecuteEvents.Execute(button.gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler);

        Assert.Equal(1, ((Local)Social.Active).leaderboardUIShown);
    }
}
