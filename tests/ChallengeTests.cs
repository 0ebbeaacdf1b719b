/*
 * Takes challenges from the catalogue through full runs to their results, then checks the entry
 * toast. The catalogue and its completions, earlier completions loaded at start, game states,
 * deferred car spawning, blueprint groups, checkpoint order and the paint garage are tested first.
 * The trial, destruction and radar runs each go through an entry point, the pre-challenge screen,
 * the overlay and the results screen. ChallengeScene builds what those runs share: the start
 * scene, the action phase, a challenge runner, hand-wired screens and a registered player car. The
 * small helpers below it build courses and entry points, drive the car into triggers, log states
 * and read save records.
 */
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

        // The economy holds one trial, one radar and one destruction challenge, three in all. The
        // trial is stored as its Trial subtype with a timer of 120.
        ChallengeInfo trial = Assert.Single(data.GetChallengeListByType(ChallengeType.trial));
        Assert.IsType<ChallengeInfo_Trial>(trial);
        Assert.Equal(120, trial.challenge.timer);
        Assert.Equal(ChallengeType.trial, trial.challengeType);
        Assert.Equal(new[] { ChallengeID.radar_1 }, data.ChallengeRadarInfoList.Select(c => c.challengeID));
        Assert.Equal(new[] { ChallengeID.destruction_1 }, data.ChallengeCrashableInfoList.Select(c => c.challengeID));
        Assert.Equal(3, data.ChallengeInfo.Count);
        // trial_4 is not in the data, so its lookup is null.
        Assert.Null(data.GetChallengeByID(ChallengeID.trial_4));
        // The trial's record appears in the save game's challenge list.
        Assert.Contains(trial.challengePersistentData, ManagerSaveGame.instance.persistent_ChallengeInfo);

        // Notifying a completion raises the event once, and the count of completed challenges
        // becomes 1.
        data.NotifyChallengeCompleted(ChallengeID.trial_1);
        Assert.Equal(new[] { ChallengeID.trial_1 }, completed);
        Assert.Equal(1, data.GetNumOfChallengesCompleted());

        // The static legacy helpers give each id's key and scene index both as an enum and as a
        // string.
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
        // The legacy record is written before the start scene is created, so that loading can read
        // it.
        legacy.SetDataToFileFromString();

        StartScene.Create();
        Host.Frame();
        // The trial reads as completed, yet car_003 stays locked until radar_1, the challenge on
        // its row, is completed.
        Assert.True(ManagerChallengeData.instance.GetChallengeByID(ChallengeID.trial_1).challengePersistentData.completed);
        Assert.False(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));

        // The radar challenge is the one the car's row asks for.
        ManagerChallengeData.instance.NotifyChallengeCompleted(ChallengeID.radar_1);
        Assert.True(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));
        // Quitting and resetting over the same save directory acts as a restart: both completions
        // are still counted, and the save lists three challenge records.
        Host.Quit();

        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        StartScene.Create();
        Assert.Equal(2, ManagerChallengeData.instance.GetNumOfChallengesCompleted());
        Assert.Equal(3, ManagerSaveGame.instance.persistent_ChallengeInfo.Count);
    }

    [Fact]
    public void GameStateFollowsPauseChallengeModeAndZone()
    {
        // NewGameState is static, so earlier handlers are cleared before this test subscribes.
        ActionPhaseLogic.NewGameState = null;
        ActionPhaseLogic logic = Place<ActionPhaseLogic>("ActionPhase");
        var states = new List<ActionPhaseLogic.GameState>();
        ActionPhaseLogic.NewGameState += states.Add;

        // Pause then resume returns to the active mode: PlayMode at first, ChallengeMode after
        // SetChallengeMode(radar). Setting none goes back to PlayMode.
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

        // A sector trigger placed for City sets the current zone after one frame.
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
        // The test car is registered as the drivable prefab for car_002, both by resource path and
        // on its row.
        Host.RegisterPrefab("Cars/car_002", prefab);
        ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_002).carPrefab_Drivable = prefab;
        ActionPhaseLogic logic = DrivingTests.ActionPhase();
        var inputs = new List<AIM_CarInput>();
        logic.NewCarInput += inputs.Add;

        // The spawn is deferred: PlayerCar stays null until the next frame. The car then stands at
        // the given position, and its status and input are taken up and the input announced.
        logic.SpawnSecureCar(CarID.car_002, new Vector3(1f, 2f, 3f), Quaternion.identity);
        Assert.Null(logic.PlayerCar);
        Host.Frame();
        GameObject first = logic.PlayerCar;
        Assert.Equal(new Vector3(1f, 2f, 3f), first.transform.position);
        Assert.Same(first.GetComponent<CarStatus_ActionPhase>(), logic.currentActionPhaseCarStatus);
        Assert.Equal(new[] { first.GetComponent<AIM_CarInput>() }, inputs);

        // A second spawn destroys the first car within two frames, makes the new car's input
        // current and announces it as well.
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

        // A group added while blueprints are on stays active. After toggling off, a newly added
        // group starts inactive too, and a group removed before toggling back on stays off.
        logic.AddBluePrintGroup(early);
        Assert.True(early.activeSelf);
        logic.ToggleBlueprints(false);
        logic.AddBluePrintGroup(later);
        Assert.False(early.activeSelf || later.activeSelf);
        logic.RemoveBluePrintGroup(later);
        logic.ToggleBlueprints(true);
        Assert.True(early.activeSelf);
        Assert.False(later.activeSelf);

        // These calls switch off the entry points, the traffic spawner and the traffic, and the
        // paint refusal raises its event once.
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
        CheckpointController controller = Course(4);
        Checkpoint[] points = controller.checkpoints;
        // Course numbers the checkpoints 0 to 3 and wires each one to the controller.
        Assert.Equal(new[] { 0, 1, 2, 3 }, points.Select(p => p.order));
        Assert.All(points, p => Assert.Same(controller, p.controller));
        Collider car = new GameObject("Car") { tag = "Player" }.AddComponent<Collider>();
        Collider other = new GameObject("Traffic").AddComponent<Collider>();

        // Only the Player-tagged collider counts, and only at the next checkpoint in order.
        // Checkpoints 0 and 1 advance the course; the traffic collider and the early jump to 3 do
        // not, which leaves index 2.
        points[0].SendMessage("OnTriggerEnter", car);
        points[1].SendMessage("OnTriggerEnter", other);
        points[1].SendMessage("OnTriggerEnter", car);
        points[3].SendMessage("OnTriggerEnter", car);
        // Entering the paint garage leaves a CheckpointTemp holding that index, 2.
        logic.LaunchGaragePaintTrigger();
        CheckpointTemp kept = UnityEngine.Object.FindObjectOfType<CheckpointTemp>();
        Assert.Equal(2, kept.checkpointIndex);

        // Progress made meanwhile is replaced by the kept index on the way out.
        points[2].SendMessage("OnTriggerEnter", car);
        // The kept object is gone a frame after the exit, and the next garage entry records 2
        // again.
        logic.LaunchGaragePaintExit();
        Host.Frame();
        Assert.False(kept);
        logic.LaunchGaragePaintTrigger();
        Assert.Equal(2, UnityEngine.Object.FindObjectOfType<CheckpointTemp>().checkpointIndex);
    }

    // The action-phase scene with its challenge runner, the screens' challenge panels and the
    // player's car as the action phase spawns it.
    private static GameScreenHandler ChallengeScene()
    {
        StartScene.Create();
        Host.Frames(2);
        // challengeStateChanged is static; clearing it drops subscribers from earlier tests before
        // States adds new ones.
        ChallengeManager.challengeStateChanged = null;
        // Layer 8 is named Player so that the props' layer check matches the car built below.
        Host.SetLayerName(8, "Player");
        DrivingTests.ActionPhase();
        // The first destructibles parent is where the destruction test nests its 40 challenge
        // props.
        Place<ChallengeManager>("Challenges", c => c.DestructiblesParent = new[] { new GameObject("Destructibles").transform });
        GameScreenHandler screens = Place<GameScreenHandler>("Screens", h =>
        {
            // Screen gives each panel a Canvas and a GraphicRaycaster, and the fields each screen
            // reads are wired here by hand.
            h.hud = Screen<UIHUD>("HUD", u => { u.ABS_Button = Aid(); u.TC_Button = Aid(); u.ESP_Button = Aid(); });
            h.preChallenge = Screen<UIPreChallenge>("PreChallenge", p => p.lbInfo = Label("Info"));
            h.actionPhaseChallenge = Screen<UIActionPhaseChallenge>("Overlay", o =>
            {
                o.trialGroup = Hidden("Trial");
                o.radarGroup = Hidden("Radar");
                o.destructionGroup = Hidden("Destruction");
                o.lbCrono = Label("Crono");
                o.lbTotalCrashables = Label("Crashables");
                // The radar labels, as the overlay uses them in a trial too.
                o.lb_radar_speed = Label("RadarSpeed");
                o.lb_radar_name = Label("RadarName");
            });
            h.postChallenge = Screen<UIPostChallenge>("PostChallenge", p =>
            {
                // These group fields are set by name through reflection, each to a new object of
                // the same name.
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
                // The radar row prefab holds its name label itself and its speed label as a child.
                p.radarResultPrefab = new GameObject("Row").AddComponent<UIRadarResult>();
                p.radarResultPrefab.radarName = p.radarResultPrefab.gameObject.AddComponent<Text>();
                p.radarResultPrefab.radarSpeed = Label("Speed");
                p.radarResultPrefab.radarSpeed.transform.SetParent(p.radarResultPrefab.transform);
            });
        });
        // The player car is tagged Player on layer 8. It has a body, car status, input and
        // collider, and is registered as car_002's drivable prefab and spawned at the origin; two
        // frames let the deferred spawn finish.
        GameObject car = new GameObject("car_002") { tag = "Player", layer = 8 };
        car.AddComponent<Rigidbody>();
        car.AddComponent<CarStatus_ActionPhase>();
        car.AddComponent<AIM_CarInput>();
        car.AddComponent<Collider>();
        Host.RegisterPrefab("Cars/car_002", car);
        ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_002).carPrefab_Drivable = car;
        ActionPhaseLogic.instance.SpawnSecureCar(CarID.car_002, Vector3.zero, Quaternion.identity);
        Host.Frames(2);
        // The overlay waits inactive for a challenge to start.
        screens.actionPhaseChallenge.gameObject.SetActive(false);
        return screens;
    }

    /// <summary>
    /// Places a panel with a Canvas and a GraphicRaycaster, then applies the caller's field setup
    /// if one is given.
    /// </summary>
    private static T Screen<T>(string name, Action<T> fields = null) where T : Panel => Place<T>(name, p =>
    {
        p.gameObject.AddComponent<Canvas>();
        p.gameObject.AddComponent<GraphicRaycaster>();
        fields?.Invoke(p);
    });

    /// <summary>
    /// A toggle with its on and off images, used for the HUD's three aid buttons.
    /// </summary>
    private static CustomToggle Aid() => Place<CustomToggle>("Aid", t => { t.image_On = Place<Image>("On"); t.image_Off = Place<Image>("Off"); });

    /// <summary>
    /// Overlay groups start inactive, so each test can see the overlay switch on the group its
    /// challenge needs.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        GameObject group = new GameObject(name);
        group.SetActive(false);
        return group;
    }

    private static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    // A course of checkpoints, ordered as the editor's Reset orders them.
    private static CheckpointController Course(int count)
    {
        GameObject course = new GameObject("Course");
        course.SetActive(false);
        CheckpointController controller = course.AddComponent<CheckpointController>();
        for (int i = 0; i < count; i++)
        {
            GameObject point = new GameObject("Checkpoint" + i);
            point.AddComponent<Collider>();
            point.transform.SetParent(course.transform);
            point.AddComponent<Checkpoint>();
        }
        controller.SendMessage("Reset");
        course.SetActive(true);
        return controller;
    }

    private static ChallengeEntryPointTrigger EntryPoint(ChallengeID challengeID) => Place<ChallengeEntryPointTrigger>("EntryPoint", e => e.forchallengeID = challengeID);

    // The player's car drives into a trigger.
    private static void Drive(Component trigger) => trigger.SendMessage("OnTriggerEnter", ActionPhaseLogic.instance.PlayerCar.GetComponent<Collider>());

    /// <summary>
    /// Records each state that the static challengeStateChanged event reports, ignoring the
    /// challenge id.
    /// </summary>
    private static List<ChallengeState> States()
    {
        var states = new List<ChallengeState>();
        ChallengeManager.challengeStateChanged += (id, state) => states.Add(state);
        return states;
    }

    /// <summary>
    /// A challenge's save record, reached through the challenge catalogue.
    /// </summary>
    private static ChallengeInfo_DAO Record(ChallengeID challengeID) => ManagerChallengeData.instance.GetChallengeByID(challengeID).challengePersistentData;

    [Fact]
    public void ATrialIsTimedFromItsEntryPointToItsLastCheckpointAndRecorded()
    {
        GameScreenHandler screens = ChallengeScene();
        // The shipped trial grants no car; this one does.
        ManagerData.instance.challengeQuery.GetChallenge(ChallengeID.trial_1).car_reward = CarID.car_004;
        CheckpointController course = Course(3);
        TrialInGameManager trial = Place<TrialInGameManager>("Trial", t => t.checkpointController = course);
        ChallengeEntryPointTrigger entryPoint = EntryPoint(ChallengeID.trial_1);
        List<ChallengeState> states = States();
        // Credits earned before the run, so that the reward can be measured.
        int earned = AchievementManager.TotalCredits_Earn;

        // The first entry shows the pre-challenge screen with the trial as current challenge, an
        // empty info text and the cursor confined. Exiting hides it and returns to free driving.
        Drive(entryPoint);
        Host.Frames(10);
        Assert.Same(ManagerChallengeData.instance.GetChallengeByID(ChallengeID.trial_1), ChallengeManager.instance.CurrentChallenge);
        Assert.True(screens.preChallenge.IsShowed());
        Assert.Equal("", screens.preChallenge.lbInfo.text);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
        screens.preChallenge.ExitChallenge();
        Assert.False(screens.preChallenge.IsShowed());
        Assert.Equal(ActionPhaseLogic.GameState.PlayMode, ActionPhaseLogic.instance.gameState);

        // Entering again and starting switches to ChallengeMode.
        Drive(entryPoint);
        screens.preChallenge.StartClick();
        Assert.Equal(ActionPhaseLogic.GameState.ChallengeMode, ActionPhaseLogic.instance.gameState);
        Host.Frames(30);
        // Out of order, the last checkpoint does not end it.
        Drive(course.checkpoints[2]);
        Drive(course.checkpoints[0]);
        Drive(course.checkpoints[1]);
        // Sixty frames after the start, the overlay shows the trial group and the running time in
        // white, and only the start state has been reported.
        Host.Frames(30);
        UIActionPhaseChallenge overlay = screens.actionPhaseChallenge;
        Assert.True(overlay.trialGroup.activeSelf);
        Assert.Equal(trial.GetChronoString(), overlay.lbCrono.text);
        Assert.Equal(Color.white, overlay.lbCrono.color);
        Assert.Equal(new[] { ChallengeState.challengeStart }, states);
        // Passing the last checkpoint after the others, in order, ends the run completed.
        Drive(course.checkpoints[2]);

        UIPostChallenge results = screens.postChallenge;
        Assert.Equal(new[] { ChallengeState.challengeStart, ChallengeState.challengeCompleted }, states);
        // The elapsed time over the sixty frames since the start lies between 1.9 and 2.1 s.
        Assert.InRange(trial.chronometer.GetElapsedTime(), 1.9f, 2.1f);
        Assert.Equal(trial.GetChronoString(), results.lbCrono_trial.text);
        Assert.True(results.completedGroup.activeSelf);
        Assert.False(results.uncmopletedGroup.activeSelf);
        Assert.Equal((true, false), (results.trialResults.activeSelf, results.destructResults.activeSelf));
        // Completion pays 150 credits, which are shown and added to the earned total. The car card
        // shows because this run's reward is car_004.
        Assert.Equal("+150", results.lbCurrency.text);
        Assert.Equal(earned + 150, AchievementManager.TotalCredits_Earn);
        Assert.True(results.spCarUnlocked.activeSelf);
        Assert.True(Record(ChallengeID.trial_1).completed);
        // StartClick on the results returns to PlayMode and hides the overlay.
        results.StartClick();
        Assert.Equal(ActionPhaseLogic.GameState.PlayMode, ActionPhaseLogic.instance.gameState);
        Assert.False(overlay.gameObject.activeSelf);

        // Played again, the course starts at its first checkpoint and the time from nothing.
        Drive(entryPoint);
        screens.preChallenge.StartClick();
        Host.Frames(30);
        foreach (Checkpoint point in course.checkpoints)
            Drive(point);
        Assert.Equal(new[] { ChallengeState.challengeStart, ChallengeState.challengeCompleted, ChallengeState.challengeStart, ChallengeState.challengeCompleted }, states);
        // Only thirty frames this time and near 1 s, so the chronometer restarted from zero.
        Assert.InRange(trial.chronometer.GetElapsedTime(), 0.9f, 1.1f);
        Assert.Equal(trial.GetChronoString(), results.lbCrono_trial.text);
    }

    [Fact]
    public void ATrialOverItsTimeIsLostAndNotRecorded()
    {
        GameScreenHandler screens = ChallengeScene();
        CheckpointController course = Course(1);
        TrialInGameManager trial = Place<TrialInGameManager>("Trial", t => t.checkpointController = course);
        List<ChallengeState> states = States();
        int earned = AchievementManager.TotalCredits_Earn;

        Drive(EntryPoint(ChallengeID.trial_1));
        screens.preChallenge.StartClick();
        // 484 frames of 0.25 s make 121 s, past the trial's timer of 120, and the clock turns red.
        Host.Frames(484, 0.25f);
        Assert.Equal(Color.red, screens.actionPhaseChallenge.lbCrono.color);
        // Reaching the only checkpoint afterwards loses the run. No credits are paid, no car card
        // shows and no completion is recorded.
        Drive(course.checkpoints[0]);

        UIPostChallenge results = screens.postChallenge;
        Assert.Equal(new[] { ChallengeState.challengeStart, ChallengeState.challengeLost }, states);
        Assert.Equal(trial.GetChronoString(), results.lbCrono_trial.text);
        Assert.True(results.uncmopletedGroup.activeSelf);
        Assert.False(results.completedGroup.activeSelf || results.spCarUnlocked.activeSelf);
        Assert.Equal(earned, AchievementManager.TotalCredits_Earn);
        Assert.False(Record(ChallengeID.trial_1).completed);
    }

    [Fact]
    public void ADestructionCountsItsCrashablesUntilItsTimerRunsOutEachRunAfresh()
    {
        GameScreenHandler screens = ChallengeScene();
        Transform destructibles = ChallengeManager.instance.DestructiblesParent[0];
        // The manager is told the challenge has 40 crashables, which the overlay shows.
        Place<CrashableInGameManager>("Crashables", c => c.totalCrashables = 40);
        // The challenge's 40 crashables under its destructibles, and one more in the city.
        AIM_CrashableObject[] props = Enumerable.Range(0, 41).Select(i =>
        {
            Transform group = Place<AIM_CrashableObject_ConnectedParent>("Crashable" + i).transform;
            // Only the first 40 groups go under the challenge's destructibles; the 41st stays
            // outside.
            if (i < 40) group.SetParent(destructibles);
            return Place<AIM_CrashableObject>("Prop", p =>
            {
                p.transform.SetParent(group);
                p.gameObject.AddComponent<Rigidbody>();
                p.playerColision_layer_name = "Player";
                p.carReference = ActionPhaseLogic.instance.PlayerCar;
            });
        }).ToArray();
        List<ChallengeState> states = States();

        ChallengeEntryPointTrigger entryPoint = EntryPoint(ChallengeID.destruction_1);
        Drive(entryPoint);
        // Entering shows the destruction's info text and points Destructible at the challenge's
        // destructibles.
        Assert.Equal("Destroy as many objects as you can before time runs out.", screens.preChallenge.lbInfo.text);
        Assert.Same(destructibles, Destructible.DestructibleParent);
        screens.preChallenge.StartClick();
        Assert.True(screens.actionPhaseChallenge.destructionGroup.activeSelf);
        Assert.Equal("40", screens.actionPhaseChallenge.lbTotalCrashables.text);
        // Starting clears the radar speed label on the overlay.
        Assert.Equal("", screens.actionPhaseChallenge.lb_radar_speed.text);
        // A crashable counts once however often it is hit.
        Drive(props[0]);
        // props[0] is hit twice and props[40] lies outside the challenge, so the count is 10.
        foreach (AIM_CrashableObject prop in props.Take(10).Append(props[40]))
            Drive(prop);
        // 356 frames of 0.25 s make 89 s and the run is still going. Eight more make 91 s, and the
        // run ends lost with 10.
        Host.Frames(356, 0.25f);
        Assert.Equal(new[] { ChallengeState.challengeStart }, states);
        Host.Frames(8, 0.25f);
        UIPostChallenge results = screens.postChallenge;
        Assert.Equal(ChallengeState.challengeLost, states.Last());
        Assert.Equal("10", results.lbTotalValue.text);
        Assert.False(Record(ChallengeID.destruction_1).completed);
        // StartClick closes the results before the second run.
        results.StartClick();

        // Played again, the first run's crashables stand again and only this run's count.
        Drive(entryPoint);
        screens.preChallenge.StartClick();
        Assert.All(props.Take(10), p => Assert.False(p.GetComponentInParent<AIM_CrashableObject_ConnectedParent>().Crashed));
        // Props 10 to 39 are the 30 not hit in the first run. After 364 frames of 0.25 s, 91 s,
        // the run counts as completed with 30.
        foreach (AIM_CrashableObject prop in props.Skip(10).Take(30))
            Drive(prop);
        Host.Frames(364, 0.25f);
        Assert.Equal(new[] { ChallengeState.challengeStart, ChallengeState.challengeLost, ChallengeState.challengeStart, ChallengeState.challengeCompleted }, states);
        Assert.Equal("30", results.lbTotalValue.text);
        // The shipped destruction grants no car: its results show without the car card.
        Assert.True(results.completedGroup.activeSelf);
        Assert.False(results.spCarUnlocked.activeSelf);
        Assert.True(Record(ChallengeID.destruction_1).completed);
    }

    [Fact]
    public void ARadarTakesTheSpeedAtEachRadarAndItsCompletionUnlocksTheCar()
    {
        GameScreenHandler screens = ChallengeScene();
        CheckpointController course = Course(3);
        Transform[] radars = course.checkpoints.Select(c => c.transform).ToArray();
        // The course's checkpoints double as the radars, and the manager announces each radar it
        // heads for.
        RadarInGameManager radar = Place<RadarInGameManager>("Radar", r => { r.radars = radars; r.checkpointController = course; });
        var headings = new List<Transform>();
        radar.OnCurrentRadarChanged += headings.Add;
        List<ChallengeState> states = States();
        PlayerInfo player = ManagerPlayerData.instance.GetDefaultPlayerInfo();
        // The balance before the run, so that the claim's payment can be checked.
        int credits = player.playerPersistentData.data.currencyQuantity;

        Drive(EntryPoint(ChallengeID.radar_1));
        screens.preChallenge.StartClick();
        // m/s at each radar: 87.456, 36 and 32.76 km/h, 156.2 in all.
        float[] speeds = { 24.2933f, 10f, 9.1f };
        // Each speed is set on the car's body just before the car enters that radar's checkpoint.
        for (int i = 0; i < radars.Length; i++)
        {
            ActionPhaseLogic.instance.PlayerCar.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, speeds[i]);
            Drive(course.checkpoints[i]);
        }

        UIPostChallenge results = screens.postChallenge;
        // Headings may repeat, so Distinct is compared with the radars in order.
        Assert.Equal(radars, headings.Distinct());
        Assert.Equal(new[] { ChallengeState.challengeStart, ChallengeState.challengeCompleted }, states);
        Assert.Equal("Challenge completed", results.lbResult.text);
        Assert.Same(results.completed_sprite, results.spBox.sprite);
        Assert.Equal("+150", results.lbCurrency.text);
        // Speeds show in km/h with up to two decimals: 24.2933 × 3.6 = 87.456, shown as 87.46; 10
        // × 3.6 = 36; 9.1 × 3.6 = 32.76.
        Assert.Equal(new[] { "87.46 km/h", "36 km/h", "32.76 km/h" }, results.radarResults.GetComponentsInChildren<UIRadarResult>().Select(r => r.radarSpeed.text));
        // Completing radar_1 unlocks car_003, its reward.
        Assert.True(ManagerSaveGame.instance.IsCarUnlocked(CarID.car_003));

        // The car's claim selects it and pays; the start goes back to free driving.
        results.CarUnlockedClicked();
        Assert.Equal(CarID.car_003, player.playerPersistentData.selectedCar);
        Assert.Equal(credits + 150, player.playerPersistentData.data.currencyQuantity);
        // The new-car flag stays set until StartClick clears it.
        Assert.True(PlayerPrefsManager.NewCarUnlocked);
        results.StartClick();
        Assert.False(PlayerPrefsManager.NewCarUnlocked);
        Assert.Equal(ActionPhaseLogic.GameState.PlayMode, ActionPhaseLogic.instance.gameState);

        // Played again slower, the run is taken on its own speeds and is lost.
        Drive(EntryPoint(ChallengeID.radar_1));
        screens.preChallenge.StartClick();
        // The body still moves at 9.1 m/s, so every radar reads 32.76 km/h and the run is lost a
        // frame later.
        foreach (Checkpoint point in course.checkpoints)
            Drive(point);
        Host.Frame();
        Assert.Equal(ChallengeState.challengeLost, states.Last());
        Assert.Equal(new[] { "32.76 km/h", "32.76 km/h", "32.76 km/h" }, results.radarResults.GetComponentsInChildren<UIRadarResult>().Select(r => r.radarSpeed.text));

        // After a restart over the same save, the first run's completion is still recorded.
        Host.Quit();
        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        StartScene.Create();
        Assert.True(Record(ChallengeID.radar_1).completed);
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
        // The toast's canvas starts disabled.
        Assert.False(toast.GetComponent<Canvas>().enabled);

        // Show enables the canvas at once. Raycasts are blocked only when the fade-in reaches
        // alpha 1, twenty frames later.
        toast.Show(ChallengeID.Move10);
        Host.Frame();
        Assert.True(toast.GetComponent<Canvas>().enabled);
        Assert.False(group.blocksRaycasts);
        Host.Frames(20);
        Assert.Equal(1f, group.alpha);
        Assert.True(group.blocksRaycasts);

        // Its re-entry condition holds: the click runs once and returns.
        UnlockCar.BuyP82 = true;
        // BuyP82 is static, so it is set back to false in finally, whatever the click does.
        try
        {
            toast.ClickEntryButton();
        }
        finally
        {
            UnlockCar.BuyP82 = false;
        }

        // Hide fades alpha to 0 within twenty frames and then disables both the canvas and the
        // raycaster.
        toast.Hide();
        Host.Frames(20);
        Assert.Equal(0f, group.alpha);
        Assert.False(toast.GetComponent<Canvas>().enabled || toast.GetComponent<GraphicRaycaster>().enabled);
    }
}
