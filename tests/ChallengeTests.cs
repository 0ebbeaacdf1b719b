using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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
        GameObject prefab = new GameObject("car_002");
        prefab.AddComponent<AIM_CarInput>();
        prefab.AddComponent<CarStatus_ActionPhase>();
        Host.RegisterPrefab("Cars/car_002", prefab);
        ManagerCarInfo.instance.GetCarInfoByCarID(CarID.car_002).carPrefab_Drivable = prefab;
        ActionPhaseLogic logic = Place<ActionPhaseLogic>("ActionPhase");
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
}
