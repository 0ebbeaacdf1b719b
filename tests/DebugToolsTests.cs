/*
 * Tests the debug and build tools: debug feature flags, cheat objects and cheat lists, build tasks
 * for the ABI, Firebase config and script load order, the in-game log window, the daily reward
 * debug panel, ad-driven cheat credits and the car coordinate label. Each test builds objects with
 * Place or StartGame and checks text, files, persistent data or Unity logs. ManagerDebug, placed
 * by Debugging, holds the active features that other components check. The constructor records
 * every Unity log message, so tests can assert on success and error messages.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrireVio.Utils;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DebugToolsTests : World
{
    /// <summary>
    /// Every Unity log message received during the test, with its type.
    /// </summary>
    private readonly List<(string text, LogType type)> log = new List<(string, LogType)>();

    public DebugToolsTests()
    {
        // Subscribes before any test code runs, so messages logged by build tasks and load-order
        // errors are captured.
        Application.logMessageReceived += (text, stack, type) => log.Add((text, type));
        // The in-game log's static handler and the input state are static, so they are cleared
        // before each test.
        AIM_IngameLog.NewLog = null;
        Input.ResetInputAxes();
    }

    /// <summary>
    /// Places a ManagerDebug whose settings list exactly the given features. With none given, every
    /// debug feature is off.
    /// </summary>
    private static BuildCreatorProperties Debugging(params DebugFeatures[] on)
    {
        BuildCreatorProperties so = ScriptableObject.CreateInstance<BuildCreatorProperties>();
        so.debugFeaturesActives = on;
        Place<ManagerDebug>("ManagerDebug", m => m.so = so);
        return so;
    }

    private static Text NewText(string name, Transform parent = null)
    {
        Text text = new GameObject(name).AddComponent<Text>();
        text.transform.SetParent(parent);
        return text;
    }

    // The start scene with a fresh profile, moved on to the menu scene.
    private static void StartGame()
    {
        // Zeroes the persistent currency and distance so each game starts from a fresh profile.
        // Two frames let the start scene move on to the menu.
        PlayerInfo_Persistent._totalCurrency = 0;
        PlayerInfo_Persistent._totalMetersDriven = 0f;
        StartScene.Create();
        Host.Frames(2);
    }

    [Fact]
    public void DebugFlagsAreThoseTheBuildListsOrFlags()
    {
        BuildCreatorProperties so = Debugging(DebugFeatures.DebugCheats);
        // A feature counts as active if it is either in the list or in the flags. Notifications is
        // in neither.
        so.debugFeaturesFlag = DebugFeatures.FirebaseOnRelease | DebugFeatures.FPSChecker;

        Assert.Same(so, ManagerDebug.debugFeatures);
        Assert.True(ManagerDebug.IsDebugModuleActived(DebugFeatures.DebugCheats));
        Assert.True(ManagerDebug.IsDebugModuleActived(DebugFeatures.FPSChecker));
        Assert.False(ManagerDebug.IsDebugModuleActived(DebugFeatures.Notifications));
    }

    [Fact]
    public void CheatObjectsGoWithCheatsOffUnlessForced()
    {
        // With cheats off, a plain CheatsChecker is expected to destroy its object within two
        // frames. A forced one stays but is disabled.
        Debugging();
        CheatsChecker removed = Place<CheatsChecker>("Cheats");
        CheatsChecker forced = Place<CheatsChecker>("ForcedCheats", c => c.forceCheats = true);
        Host.Frames(2);

        // Unity's == reports a destroyed object as null, so this checks destruction and not a real
        // null reference.
        Assert.True(removed == null);
        Assert.True(forced != null);
        Assert.False(forced.enabled);
    }

    [Fact]
    public void AbiIsSetWhenTheBuildProcessesAScene()
    {
        // Clears the build handler's static callback so only the task registered below runs.
        BuildCreator.BuildHandler.onProcessScene = null;
        BuildCreatorProperties props = ScriptableObject.CreateInstance<BuildCreatorProperties>();
        ABIPrebuildTask task = ScriptableObject.CreateInstance<ABIPrebuildTask>();

        // PerformTask registers for scene processing and does not set the ABI yet. It is set to
        // "armeabi-v7a" only when the handler fires.
        task.PerformTask(props);
        Assert.Null(task.AppABI);
        BuildCreator.BuildHandler.onProcessScene(props);
        Assert.Equal("armeabi-v7a", task.AppABI);
        // Outside a device the ABI tool is expected to return an empty string.
        Assert.Equal("", GetABITool.GetABI());
        // MakeTex(2, 3) is a 2×3 texture, so six pixels, all of the given colour.
        Texture2D texture = EditorGUIUtils.MakeTex(2, 3, Color.red);
        Assert.Equal(Enumerable.Repeat(Color.red, 6), texture.GetPixels());
    }

    [Fact]
    public void FirebaseConfigIsDebugInPrestartOrWithTheReleaseFlag()
    {
        EditorUserBuildSettings.activeBuildTarget = BuildTarget.Android;
        // A fake project with debug and release google-services.json files, each holding its own
        // folder name, plus an empty folder with no config. The test can read which one was
        // copied.
        string project = Path.Combine(saveDir, "project");
        foreach (string kind in new[] { "debug", "release" })
        {
            Directory.CreateDirectory(Path.Combine(project, kind));
            File.WriteAllText(Path.Combine(project, kind, "google-services.json"), kind);
        }
        Directory.CreateDirectory(Path.Combine(project, "empty"));
        Directory.CreateDirectory(Path.Combine(project, "build", "Assets"));
        string copied = Path.Combine(project, "build", "Assets", "google-services.json");

        // Restarts the host with one scene and the release flag on or off, points the copy target
        // at build/Assets, and returns the copied file's text, or null if nothing was copied.
        string Build(string scene, bool onRelease, string release = "release")
        {
            Host.Reset(saveDir, new[] { scene });
            Debugging(onRelease ? new[] { DebugFeatures.FirebaseOnRelease } : new DebugFeatures[0]);
            PlayerPrefs.SetString("SYNC_GOOGLE_SERVICE_BUILD_PATH", Path.Combine(project, "build") + "/");
            FirebaseDebug task = ScriptableObject.CreateInstance<FirebaseDebug>();
            task.DebugConfiguration_Android = AssetDatabase.LoadAssetAtPath<Object>(Path.Combine(project, "debug"));
            task.ReleaseConfiguration_Android = AssetDatabase.LoadAssetAtPath<Object>(Path.Combine(project, release));
            // The old copy is deleted first, so a failed task returns null instead of a stale
            // file.
            File.Delete(copied);
            task.PerformTask(null);
            return File.Exists(copied) ? File.ReadAllText(copied) : null;
        }

        // Prestart always takes the debug config. LV_01Main takes debug only with
        // FirebaseOnRelease, otherwise release, and logs a success message with the path.
        Assert.Equal("debug", Build("Prestart", false));
        Assert.Equal("debug", Build("LV_01Main", true));
        Assert.Equal("release", Build("LV_01Main", false));
        Assert.Contains(log, l => l.text.StartsWith("Success - Path: " + copied));
        // A release folder without a config copies nothing and logs an error.
        Assert.Null(Build("LV_01Main", false, "empty"));
        Assert.StartsWith("Error - Path:", log.Last().text);
    }

    [Fact]
    public void LoadOrderMovesListedScriptsFirstAndTheRestAfter()
    {
        GameObject go = new GameObject("Loader");
        // Inactive while components are added, so nothing runs until the list is set.
        go.SetActive(false);
        TestCar first = go.AddComponent<TestCar>();
        go.AddComponent<UICheatsBtnImage>();
        ManagerLoadOrder loader = go.AddComponent<ManagerLoadOrder>();
        loader.executationOrder = new List<MonoBehaviour> { go.GetComponent<UICheatsBtnImage>(), first };
        int Order<T>() where T : MonoBehaviour => MonoImporter.GetExecutionOrder(MonoScript.FromMonoBehaviour(go.GetComponent<T>()));

        go.SetActive(true);
        // Listed scripts are expected to get -200 and -100 in list order, and scripts not listed,
        // the loader itself here, get 100.
        loader.OrderScripts();
        Assert.Equal((-200, -100, 100), (Order<UICheatsBtnImage>(), Order<TestCar>(), Order<ManagerLoadOrder>()));

        // A null entry is expected to make sorting fail with an error log and not throw.
        Place<ManagerLoadOrder>("Broken", l => l.executationOrder = new List<MonoBehaviour> { null });
        Assert.Contains(log, l => l.type == LogType.Error && l.text.StartsWith("Error trying to sort scripts"));
    }

    [Fact]
    public void IngameLogKeepsErrorsUnderTheirTabAndTogglesOnThreeTouches()
    {
        Place<AIM_IngameLog>("IngameLog");
        Image openClose = new GameObject("OpenClose").AddComponent<Image>();
        // The open/close image starts red. After a frame the selected log tab is expected to share
        // that colour.
        openClose.color = Color.red;
        UI_AIM_IngameLog ui = Place<UI_AIM_IngameLog>("LogCanvas", l =>
        {
            l.errorTab = new GameObject("ErrorTab");
            l.logTab = new GameObject("LogTab");
            l.allTab = new GameObject("AllTab");
            l.error_selectedTab = new GameObject("ErrorSelected").AddComponent<Image>();
            l.tab_selectedTab = new GameObject("LogSelected").AddComponent<Image>();
            l.all_selectedTab = new GameObject("AllSelected").AddComponent<Image>();
            l.openCloseButton = openClose.rectTransform;
            l.logText = NewText("Logs");
            l.errorText = NewText("Errors");
            l.allText = NewText("All");
            l.window = new GameObject("Window");
            l.errorAlert = new GameObject("Alert").AddComponent<Image>();
            l.errorAlertText = NewText("AlertCount");
        });
        Host.Frame();
        Assert.Equal(Color.red, ui.tab_selectedTab.color);

        Debug.Log("a note");
        Debug.LogError("it broke");
        // Each message is added after a newline. Only the error goes under the error tab, and the
        // alert counter shows "1".
        Assert.Equal("\nit broke", ui.errorText.text);
        Assert.Equal("1", ui.errorAlertText.text);
        ui.AllTabClick();
        Assert.Equal("\na note\nit broke", ui.allText.text);

        // Three touches beginning in the same frame are expected to close the log window and hide
        // the error alert. Input is reset afterwards so later frames see no touches.
        Input.touches = Enumerable.Repeat(new Touch { phase = TouchPhase.Began }, 3).ToArray();
        Host.Frame();
        Input.ResetInputAxes();
        Assert.False(ui.window.activeSelf);
        Assert.False(ui.errorAlert.gameObject.activeSelf);
    }

    [Fact]
    public void CheatListsShowChallengesAndAddBlueprints()
    {
        StartGame();
        var challenges = new[] { ChallengeID.radar_1, ChallengeID.trial_1 }
            .Select(id => new ChallengeInfo { challengeID = id, challengePersistentData = new ChallengeInfo_DAO { challengeID = id } }).ToList();
        ManagerChallengeData.instance.ChallengeInfo = challenges;
        GameObject list = new GameObject("ChallengeList");
        // The list stays inactive until its row template and scroll component are in place, so the
        // scroll component's setup runs with the template present.
        list.SetActive(false);
        GameObject template = new GameObject("Row");
        template.transform.SetParent(list.transform);
        UICheatChallengeScrollItem item = template.AddComponent<UICheatChallengeScrollItem>();
        item.challengeNameKey = NewText("Name", template.transform);
        item.completedKey = NewText("Completed", template.transform);
        list.AddComponent<UICheatScrollChallenge>();
        list.SetActive(true);
        Host.Frame();

        UICheatChallengeScrollItem[] rows = list.GetComponentsInChildren<UICheatChallengeScrollItem>();
        // One row per challenge, named by challenge ID in list order.
        Assert.Equal(new[] { "radar_1", "trial_1" }, rows.Select(r => r.challengeNameKey.text));
        // Completing from the row is expected to mark the challenge's persistent data and show
        // "True" in the row.
        rows[1].CompleteChallenge(true);
        Assert.True(challenges[1].challengePersistentData.completed);
        Assert.Equal("True", rows[1].completedKey.text);

        CarInfo car = ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_004);
        UICheatBluePrintScrollItem blueprints = Place<UICheatBluePrintScrollItem>("BlueprintRow", r =>
        {
            r.carIDText = NewText("Car");
            r.totalBluePrintsText = NewText("Count");
        });
        blueprints.UpdateInfo_CarInfo(car);
        Assert.Equal("car_004", blueprints.carIDText.text);
        // Adding two blueprints to a car starting at 0 gives 2, and the row text follows.
        blueprints.AddBluePrint(2);
        Assert.Equal(2, car.blueprintCounter);
        Assert.Equal("2", blueprints.totalBluePrintsText.text);
    }

    [Fact]
    public void DailyDebugShowsTheRewardDataAndRaisesTheDay()
    {
        ManagerRewards rewards = Place<ManagerRewards>("ManagerRewards", m =>
        {
            // One daily reward with its own persistent data. The manager starts on day 3.
            m.dailyRewardInfos = new[] { new DailyRewardInfo { persistentData = new DailyRewardInfo_DAO() } };
            m.currentDailyDay = 3;
        });
        var data = (DailyRewardInfo_DAO)rewards.dailyRewardInfos[0].persistentData;
        data.day = 2;
        data.dailyRewardStatus = DailyRewardStatus.ReadyToClaim;
        var row = new DailyRewardInfo_Debug
        {
            Day = NewText("Day"), FirsTime = NewText("First"), CurrentDaily = NewText("Current"), Status = NewText("Status"),
            LastClaim = NewText("Last"), ClaimedDate = NewText("Claimed"), SkipTime = NewText("Skip"),
        };
        DailyRewards_Debug debug = Place<DailyRewards_Debug>("DailyDebug", d =>
        {
            d.dailyRewardList = new[] { row };
            d.Panel = new GameObject("Panel").AddComponent<Canvas>();
            // The debug panel starts disabled. ShowHideDebugPanel is expected to enable it.
            d.Panel.enabled = false;
            d.version_run_text = NewText("Running");
            d.version_saved_text = NewText("Saved");
        });
        Transform parent = new GameObject("DebugParent").transform;
        UIDailyButton button = Place<UIDailyButton>("DailyButton", b => b.button = b.gameObject.AddComponent<Button>());
        Place<DebugDailyChecker>("DailyChecker", c => c.parentInstantitate = parent);
        Host.Frame();

        Assert.Equal(Application.version, debug.version_run_text.text);
        // Fills the row from reward 0: day 2, ReadyToClaim, and "False" for the skip time.
        debug.UpdateDailyRewardData(0);
        Assert.Equal(new[] { "2", "ReadyToClaim", "False" }, new[] { row.Day.text, row.Status.text, row.SkipTime.text });
        debug.ShowHideDebugPanel();
        data.day = 3;
        // With the panel shown, a frame refreshes the row, so the new day 3 appears.
        Host.Frame();
        Assert.True(debug.Panel.enabled);
        Assert.Equal("3", row.Day.text);

        // After the frame the manager's day is expected to be 7, and the daily button to sit under
        // the given parent and be interactable.
        Assert.Equal(7, rewards.currentDailyDay);
        Assert.Same(parent, button.transform.parent);
        Assert.True(button.button.interactable);
    }

    [Fact]
    public void AnAdEventGivesCheatCreditsOnlyWithCheatsOnAndTheMenuTakingInput()
    {
        StartGame();
        MainMenuHW menu = Place<MainMenuHW>("MainMenu", m => m.gameObject.AddComponent<CanvasGroup>());
        Core core = Place<Core>("Core", c =>
        {
            c.mainMenu = menu;
            c.popUp = new GameObject("PopUp");
            c.popUp.SetActive(false);
            c.popUpTitle = NewText("Title");
            c.popUpBody = NewText("Body");
        });
        Place<DebugCarCheats>("DebugCarCheats");
        Host.Frame();
        // The default player's currency is the balance the ad reward adds to.
        PlayerInfo_DAO player = ManagerPlayerData.instance.GetDefaultPlayerInfo().playerPersistentData;
        int credits = player.data.currencyQuantity;

        // With cheats off, closing an ad gives no credits.
        ManagerAds.instance.adsService.OnAdClosed();
        Assert.Equal(credits, player.data.currencyQuantity);
        ManagerDebug.debugFeatures.debugFeaturesActives = new[] { DebugFeatures.DebugCheats };
        // With cheats on but the menu not interactable, still nothing. Only with both does the ad
        // give 400 and show the pop-up.
        menu.GetCanvasGroup().interactable = false;
        ManagerAds.instance.adsService.OnAdClosed();
        Assert.Equal(credits, player.data.currencyQuantity);
        menu.GetCanvasGroup().interactable = true;
        ManagerAds.instance.adsService.OnAdClosed();
        Assert.Equal(credits + 400, player.data.currencyQuantity);
        Assert.True(core.popUp.activeSelf);
        Assert.Equal("+ 400 Carrots", core.popUpBody.text);
    }

    [Fact]
    public void ClaimNextClaimsTheDailyRewardThatIsReady()
    {
        StartGame();
        // A fresh game has its first daily reward ready. Claiming it raises total currency and
        // leaves nothing ready.
        int before = ManagerPlayerData.instance.profilePlayerInfo.playerPersistentData.totalCurrency;
        Assert.True(ManagerRewards.instance.IsDailyRewardReadyToBeClaimed());

        DailyRewards_Debug debug = Place<DailyRewards_Debug>("DailyDebug");
        debug.ClaimNext();

        Assert.False(ManagerRewards.instance.IsDailyRewardReadyToBeClaimed());
        Assert.True(ManagerPlayerData.instance.profilePlayerInfo.playerPersistentData.totalCurrency > before);

        // The panel's time buttons pass their time: a skipped day, or a day's worth of hours, readies the next day.
        debug.SkipDay();
        Assert.True(ManagerRewards.instance.IsDailyRewardReadyToBeClaimed());
        debug.ClaimNext();
        // Four 6-hour steps make 24 hours, which is expected to ready the next reward after the
        // one just claimed.
        for (int i = 0; i < 4; i++) debug.Add_6_Hours();
        Assert.True(ManagerRewards.instance.IsDailyRewardReadyToBeClaimed());
    }

    [Fact]
    public void CoordinatesFollowTheCarInputTheActionPhaseAnnounces()
    {
        Place<ActionPhaseLogic>("ActionPhase");
        ShowCarCoordinates coordinates = Place<ShowCarCoordinates>("Coordinates", c => NewText("Label", c.transform));
        AIM_CarInput car = Place<AIM_CarInput>("Car");
        car.transform.position = new Vector3(12.5f, 0f, 3f);

        // The action phase announces the car input, and the label is expected to show its position
        // in the fixed "0000.00 000000.00" form.
        ActionPhaseLogic.instance.NewCarInput(car);
        Host.Frame();

        Assert.Equal(car.transform.position.ToString("0000.00 000000.00"), coordinates.GetComponentInChildren<Text>().text);
    }
}
