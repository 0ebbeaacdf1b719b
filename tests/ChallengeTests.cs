using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests : World
{
    [Fact]
    public void CatalogueHoldsTheEconomyChallengesAndCountsCompletions()
    {
        StartScene.Create();
        ManagerChallengeData data = ManagerChallengeData.instance;
        var completed = new List<ChallengeID>();
        data.ChallengeCompleted += completed.Add;

        ChallengeInfo trial = Assert.Single(data.GetChallengeListByType(ChallengeType.trial));
        Assert.IsType<ChallengeInfo_Trial>(trial);
        Assert.Equal(120, trial.challenge.timer);
        Assert.Equal(ChallengeType.trial, trial.challengeType);
        Assert.Equal(new[] { ChallengeID.radar_1 }, data.ChallengeRadarInfoList.Select(c => c.challengeID));
        Assert.Equal(new[] { ChallengeID.destruction_1 }, data.ChallengeCrashableInfoList.Select(c => c.challengeID));
        Assert.Equal(3, data.ChallengeInfo.Count);
        Assert.Null(data.GetChallengeByID(ChallengeID.trial_4));
        Assert.Contains(trial.challengePersistentData, ManagerSaveGame.instance.persistent_ChallengeInfo);

        data.NotifyChallengeCompleted(ChallengeID.trial_1);
        Assert.Equal(new[] { ChallengeID.trial_1 }, completed);
        Assert.Equal(1, data.GetNumOfChallengesCompleted());

        Assert.Equal(ManagerChallengeData.ChallangeKey_Original.Radar, ManagerChallengeData.GetChallengeKey_Original_Enum(ChallengeID.radar_2));
        Assert.Equal("Crashable", ManagerChallengeData.GetChallengeKey_Original_String(ChallengeID.destruction_3));
        Assert.Equal(ManagerChallengeData.ChallangeSceneIndex_Original._2Game_Trial_01, ManagerChallengeData.GetChallengeSceneIndex_Original_Enum(ChallengeID.trial_1));
        Assert.Equal("_2Game_Radar_04", ManagerChallengeData.GetChallengeSceneIndex_Original_String(ChallengeID.radar_4));
    }

    [Fact]
    public void CompletionsComeFromTheOlderRecordAndTheSaveGameAndUnlockTheRewardCar()
    {
        // An older install left the trial's record as an XML file.
        ChallengeInfo_Persistent legacy = new ChallengeInfo_Persistent(ChallengeID.trial_1);
        legacy.challengeInfoDAO.completed = true;
        legacy.SetDataToFileFromString();

        StartScene.Create();
        Host.Frame();
        Assert.True(ManagerChallengeData.instance.GetChallengeByID(ChallengeID.trial_1).challengePersistentData.completed);
        Assert.False(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));

        // The radar challenge is the one the car's row asks for.
        ManagerChallengeData.instance.NotifyChallengeCompleted(ChallengeID.radar_1);
        Assert.True(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));
        Host.Quit();

        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        StartScene.Create();
        Assert.Equal(2, ManagerChallengeData.instance.GetNumOfChallengesCompleted());
        Assert.Equal(3, ManagerSaveGame.instance.persistent_ChallengeInfo.Count);
    }

    [Fact]
    public void GameStateFollowsPauseChallengeModeAndZone()
    {
        ActionPhaseLogic.NewGameState = null;
        ActionPhaseLogic logic = Place<ActionPhaseLogic>("ActionPhase");
        var states = new List<ActionPhaseLogic.GameState>();
        ActionPhaseLogic.NewGameState += states.Add;

        logic.PauseGame();
        logic.ResumePause();
        logic.SetChallengeMode(ChallengeType.radar);
        logic.PauseGame();
        logic.ResumePause();
        Assert.Equal(ChallengeType.radar, logic.GetChallengeType());
        logic.SetChallengeMode(ChallengeType.none);

        Assert.Equal(new[] { ActionPhaseLogic.GameState.Paused, ActionPhaseLogic.GameState.PlayMode, ActionPhaseLogic.GameState.ChallengeMode,
            ActionPhaseLogic.GameState.Paused, ActionPhaseLogic.GameState.ChallengeMode, ActionPhaseLogic.GameState.PlayMode }, states);
        Assert.Same(logic, ActionPhaseLogic.instance);

        Place<LoadAdditiveSceneTrigger>("Sector", t => { t._sceneName = Scenes.LA_02_Persistent; t.zone = Zone.City; });
        Host.Frame();
        Assert.Equal(Zone.City, logic.currentZone);
    }

    [Fact]
    public void TheSecureSpawnReplacesThePlayerCarAFrameLater()
    {
        StartScene.Create();
        Host.Frames(2);
        GameObject prefab = DrivingTests.Car().gameObject;
        Host.RegisterPrefab("Cars/car_002", prefab);
        ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_002).carPrefab_Drivable = prefab;
        ActionPhaseLogic logic = DrivingTests.ActionPhase();
        var inputs = new List<AIM_CarInput>();
        logic.NewCarInput += inputs.Add;

        logic.SpawnSecureCar(CarID.car_002, new Vector3(1f, 2f, 3f), Quaternion.identity);
        Assert.Null(logic.PlayerCar);
        Host.Frame();
        GameObject first = logic.PlayerCar;
        Assert.Equal(new Vector3(1f, 2f, 3f), first.transform.position);
        Assert.Same(first.GetComponent<CarStatus_ActionPhase>(), logic.currentActionPhaseCarStatus);
        Assert.Equal(new[] { first.GetComponent<AIM_CarInput>() }, inputs);

        logic.SpawnSecureCar(CarID.car_002, Vector3.zero, Quaternion.identity);
        Host.Frames(2);
        Assert.False(first);
        Assert.Same(logic.PlayerCar.GetComponent<AIM_CarInput>(), logic.currentCarInput);
        Assert.Equal(2, inputs.Count);
    }

    [Fact]
    public void BlueprintGroupsFollowTheLastToggleAndTheSceneSwitchesGoOff()
    {
        GameObject entryPoints = new GameObject("EntryPoints");
        GameObject spawner = new GameObject("TrafficSpawner");
        GameObject traffic = new GameObject("Traffic");
        ActionPhaseLogic logic = Place<ActionPhaseLogic>("ActionPhase", l => { l.challengeEntryPointGroup = entryPoints; l.trafficSpawner = spawner; l.trafficMain = traffic; });
        GameObject early = new GameObject("Early");
        GameObject later = new GameObject("Later");
        int notAllowed = 0;
        logic.PaintCarNotAllowed += () => notAllowed++;

        logic.AddBluePrintGroup(early);
        Assert.True(early.activeSelf);
        logic.ToggleBlueprints(false);
        logic.AddBluePrintGroup(later);
        Assert.False(early.activeSelf || later.activeSelf);
        logic.RemoveBluePrintGroup(later);
        logic.ToggleBlueprints(true);
        Assert.True(early.activeSelf);
        Assert.False(later.activeSelf);

        logic.ToggleChallengeEntryPoints(false);
        logic.DisableTrafficMode();
        logic.CanNotPaintThisCar();
        Assert.False(entryPoints.activeSelf || spawner.activeSelf || traffic.activeSelf);
        Assert.Equal(1, notAllowed);
    }

    [Fact]
    public void CheckpointsAdvanceInOrderAndThePaintGarageKeepsTheIndex()
    {
        ActionPhaseLogic logic = Place<ActionPhaseLogic>("ActionPhase");
        GameObject course = new GameObject("Course");
        course.SetActive(false);
        CheckpointController controller = course.AddComponent<CheckpointController>();
        Checkpoint[] points = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject point = new GameObject("Checkpoint" + i);
            point.AddComponent<Collider>();
            point.transform.SetParent(course.transform);
            return point.AddComponent<Checkpoint>();
        }).ToArray();
        controller.SendMessage("Reset");
        course.SetActive(true);
        Assert.Equal(new[] { 0, 1, 2, 3 }, points.Select(p => p.order));
        Assert.All(points, p => Assert.Same(controller, p.controller));
        Collider car = new GameObject("Car") { tag = "Player" }.AddComponent<Collider>();
        Collider other = new GameObject("Traffic").AddComponent<Collider>();

        points[0].SendMessage("OnTriggerEnter", car);
        points[1].SendMessage("OnTriggerEnter", other);
        points[1].SendMessage("OnTriggerEnter", car);
        points[3].SendMessage("OnTriggerEnter", car);
        logic.LaunchGaragePaintTrigger();
        CheckpointTemp kept = UnityEngine.Object.FindObjectOfType<CheckpointTemp>();
        Assert.Equal(2, kept.checkpointIndex);

        // Progress made meanwhile is replaced by the kept index on the way out.
        points[2].SendMessage("OnTriggerEnter", car);
        logic.LaunchGaragePaintExit();
        Host.Frame();
        Assert.False(kept);
        logic.LaunchGaragePaintTrigger();
        Assert.Equal(2, UnityEngine.Object.FindObjectOfType<CheckpointTemp>().checkpointIndex);
    }

    [Fact]
    public void RadarRowShowsTheSpeedRoundedToTwoDecimals()
    {
        UIRadarResult row = Place<UIRadarResult>("Row", r =>
        {
            r.radarName = r.gameObject.AddComponent<UnityEngine.UI.Text>();
            r.radarSpeed = new GameObject("Speed").AddComponent<UnityEngine.UI.Text>();
        });

        row.Init("RADAR", 87.456f);

        Assert.Equal("RADAR", row.radarName.text);
        Assert.Equal("87.46 km/h", row.radarSpeed.text);
    }

    // The action-phase scene with its challenge runner and the screens' challenge panels.
    private static GameScreenHandler ChallengeScene(ChallengeID challengeID, Transform destructibles = null)
    {
        StartScene.Create();
        Host.Frames(2);
        ChallengeManager.challengeStateChanged = null;
        Place<ActionPhaseLogic>("ActionPhase");
        Place<ChallengeManager>("Challenges", c => { c.CurrentChallenge = ManagerChallengeData.instance.GetChallengeByID(challengeID); c.DestructiblesParent = new[] { destructibles }; });
        GameScreenHandler screens = Place<GameScreenHandler>("Screens", h =>
        {
            h.hud = Screen<UIHUD>("HUD", u => { u.ABS_Button = Aid(); u.TC_Button = Aid(); u.ESP_Button = Aid(); });
            h.preChallenge = Screen<UIPreChallenge>("PreChallenge", p => p.lbInfo = Label("Info"));
            h.actionPhaseChallenge = Screen<UIActionPhaseChallenge>("Overlay", o =>
            {
                o.trialGroup = Hidden("Trial");
                o.radarGroup = Hidden("Radar");
                o.destructionGroup = Hidden("Destruction");
                o.lbCrono = Label("Crono");
                o.lbTotalCrashables = Label("Crashables");
            });
            h.postChallenge = Screen<UIPostChallenge>("PostChallenge", p =>
            {
                foreach (string group in new[] { "completedGroup", "uncmopletedGroup", "destructResults", "trialResults", "radarResults", "spCarUnlocked" })
                    typeof(UIPostChallenge).GetField(group).SetValue(p, new GameObject(group));
                p.spCar = new GameObject("Car").AddComponent<Image>();
                p.spCar_background = new GameObject("CarBackground").AddComponent<Image>();
                p.spBox = new GameObject("Box").AddComponent<Image>();
                p.lbCurrency = Label("Currency");
                p.lbCrono_trial = Label("Time");
                p.lbResult = Label("Result");
                p.lbTotalValue = Label("Crashed");
                p.completed_sprite = new Sprite { name = "completed" };
                p.unCompleted_sprite = new Sprite { name = "uncompleted" };
            });
        });
        Host.Frame();
        return screens;
    }

    private static T Screen<T>(string name, Action<T> fields = null) where T : Panel => Place<T>(name, p =>
    {
        p.gameObject.AddComponent<Canvas>();
        p.gameObject.AddComponent<GraphicRaycaster>();
        fields?.Invoke(p);
    });

    private static CustomToggle Aid() => Place<CustomToggle>("Aid", t => { t.image_On = Place<Image>("On"); t.image_Off = Place<Image>("Off"); });

    private static GameObject Hidden(string name)
    {
        GameObject group = new GameObject(name);
        group.SetActive(false);
        return group;
    }

    private static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    [Fact]
    public void TheBriefingExplainsTheDestructionAndStartClickStartsTheTrial()
    {
        Transform destructibles = new GameObject("Destructibles").transform;
        GameScreenHandler screens = ChallengeScene(ChallengeID.destruction_1, destructibles);
        screens.preChallenge.Show();
        Assert.Equal("Destroy as many objects as you can before time runs out.", screens.preChallenge.lbInfo.text);
        Assert.Same(destructibles, Destructible.DestructibleParent);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
        screens.preChallenge.ExitChallenge();
        Assert.Equal(ActionPhaseLogic.GameState.PlayMode, ActionPhaseLogic.instance.gameState);
        Assert.False(screens.hud.IsShowed());

        // The trial: its manager in the scene, the overlay hidden until the start.
        TrialInGameManager trial = Place<TrialInGameManager>("Trial");
        UIActionPhaseChallenge overlay = screens.actionPhaseChallenge;
        overlay.gameObject.SetActive(false);
        ChallengeManager.instance.CurrentChallenge = ManagerChallengeData.instance.GetChallengeByID(ChallengeID.trial_1);
        var started = new List<ChallengeID>();
        ChallengeManager.challengeStateChanged += (id, state) => { if (state == ChallengeState.challengeStart) started.Add(id); };
        screens.preChallenge.Show();
        Assert.Equal("", screens.preChallenge.lbInfo.text);

        screens.preChallenge.StartClick();
        Host.Frames(15);

        Assert.Equal(new[] { ChallengeID.trial_1 }, started);
        Assert.Equal(ChallengeType.trial, ActionPhaseLogic.instance.GetChallengeType());
        Assert.True(overlay.trialGroup.activeSelf);
        Assert.False(overlay.destructionGroup.activeSelf);
        Assert.NotEqual("00.00.000", overlay.lbCrono.text);
        Assert.Equal(trial.GetChronoString(), overlay.lbCrono.text);
        Assert.Equal(Color.white, overlay.lbCrono.color);
        Assert.True(AWSettingsManager.PauseActive);
    }

    [Fact]
    public void TrialResultsCompleteOnlyUnderTheLimitAndPayTheFirstTime()
    {
        GameScreenHandler screens = ChallengeScene(ChallengeID.trial_1);
        // The shipped trial grants no car; this one does.
        ManagerData.instance.challengeQuery.GetChallenge(ChallengeID.trial_1).car_reward = CarID.car_004;
        ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_004).sprite = new Sprite { name = "car_004" };
        UIPostChallenge results = screens.postChallenge;
        int earned = AchievementManager.TotalCredits_Earn;

        results.Show();
        results.ShowTrialResult(100.5f, false);
        Assert.True(results.completedGroup.activeSelf);
        Assert.False(results.uncmopletedGroup.activeSelf);
        Assert.Equal("01.40.500", results.lbCrono_trial.text);
        Assert.Equal("+150", results.lbCurrency.text);
        Assert.Equal(earned + 150, AchievementManager.TotalCredits_Earn);
        Assert.True(results.spCarUnlocked.activeSelf);
        Assert.Equal("car_004", results.spCar.sprite.name);

        results.Show();
        results.ShowTrialResult(120f, false);
        Assert.False(results.completedGroup.activeSelf);
        Assert.True(results.uncmopletedGroup.activeSelf);
        Assert.False(results.spCarUnlocked.activeSelf);
        results.ShowTrialResult(90f, true);
        Assert.Equal(earned + 150, AchievementManager.TotalCredits_Earn);

        // The shipped trial grants no car: its results show without the car card.
        ManagerData.instance.challengeQuery.GetChallenge(ChallengeID.trial_1).car_reward = CarID.none;
        results.Show();
        results.ShowTrialResult(90f, false);
        Assert.True(results.completedGroup.activeSelf && !results.spCarUnlocked.activeSelf);
    }

    [Fact]
    public void RadarResultsAndTheCarClaimFollowTheChallengesDone()
    {
        GameScreenHandler screens = ChallengeScene(ChallengeID.radar_1);
        UIPostChallenge results = screens.postChallenge;
        PlayerInfo player = ManagerPlayerData.instance.GetDefaultPlayerInfo();
        int credits = player.playerPersistentData.data.currencyQuantity;

        results.Show();
        results.ShowRadarResult(119.9f, new[] { 60f, 59.9f });
        Assert.Equal("Challenge failed", results.lbResult.text);
        Assert.Same(results.unCompleted_sprite, results.spBox.sprite);
        results.ShowRadarResult(120f, new[] { 60f, 60f });
        Assert.Equal("Challenge completed", results.lbResult.text);
        Assert.True(results.radarResults.activeSelf);

        // The car's challenge is not done yet: the claim only shows the HUD.
        results.CarUnlockedClicked();
        Assert.False(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));
        Assert.True(PlayerPrefsManager.NewCarUnlocked);
        ManagerChallengeData.instance.GetChallengeByID(ChallengeID.radar_1).challengePersistentData.completed = true;
        results.CarUnlockedClicked();
        Assert.True(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));
        Assert.Equal(CarID.car_003, player.playerPersistentData.selectedCar);
        Assert.Equal(credits + 150, player.playerPersistentData.data.currencyQuantity);

        results.StartClick();
        Assert.False(PlayerPrefsManager.NewCarUnlocked);
    }

    [Fact]
    public void TheEntryToastFadesInTakesTheClickAndFadesOut()
    {
        Place<ActionPhaseLogic>("ActionPhase");
        Place<ManagerSocial>("Social", m => m.socialController = m.gameObject.AddComponent<GooglePlayController>());
        UIChallengeToast toast = Place<UIChallengeToast>("Toast", t =>
        {
            t.gameObject.AddComponent<Canvas>();
            t.gameObject.AddComponent<CanvasGroup>();
            t.gameObject.AddComponent<GraphicRaycaster>();
        });
        CanvasGroup group = toast.GetComponent<CanvasGroup>();
        Assert.False(toast.GetComponent<Canvas>().enabled);

        toast.Show(ChallengeID.Move10);
        Host.Frame();
        Assert.True(toast.GetComponent<Canvas>().enabled);
        Assert.False(group.blocksRaycasts);
        Host.Frames(20);
        Assert.Equal(1f, group.alpha);
        Assert.True(group.blocksRaycasts);

        // Its re-entry condition holds: the click runs once and returns.
        UnlockCar.BuyP82 = true;
        try
        {
            toast.ClickEntryButton();
        }
        finally
        {
            UnlockCar.BuyP82 = false;
        }

        toast.Hide();
        Host.Frames(20);
        Assert.Equal(0f, group.alpha);
        Assert.False(toast.GetComponent<Canvas>().enabled || toast.GetComponent<GraphicRaycaster>().enabled);
    }
}
