/*
 * Runs ManagerScenes and the scene triggers against the host's scene list. Each test checks which
 * scenes end up loaded, which one is active, and which static events fire and how often. The
 * constructor clears every static event and the zone, so handlers from earlier tests cannot count
 * here. Managers builds one Persistent object holding the scene managers and a game mode. Loads
 * finish over the following frames, so tests advance frames before asserting, and triggers are
 * driven by sending OnTriggerEnter with a tagged collider.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneFlowTests : World
{
    public SceneFlowTests()
    {
        // These events and values are static, so they would keep earlier tests' handlers and zone
        // unless cleared here.
        ManagerScenes.AdditiveSyncSceneLoaded = null;
        ManagerScenes.AdditiveSyncSceneUnloaded = null;
        ManagerScenes.MainSceneLoaded = null;
        ManagerScenes.ZoneLoaded = null;
        ManagerScenes.AdditiveSyncScenesUnloaded = null;
        LoadAdditiveSceneTrigger.NewMapSectorLoaded = null;
        LV_LoadingManager.OnLoadingDisabled = null;
        CrossSceneRedirectHelper.NewSceneFullPath = null;
        GameplayData_SO.zone = Zone.None;
    }

    // The start object with the scene managers, kept across single loads.
    private static ManagerScenes Managers(GameMode mode = null, bool attractScreen = false)
    {
        // With no mode given, the map is LV_02Game with LA_02_Persistent as its extra scene.
        return Place<ManagerScenes>("Managers", m =>
        {
            m.gameObject.AddComponent<Persistent>();
            m.gameObject.AddComponent<MapScenesManager>();
            m.gameObject.AddComponent<SyncSceneController>();
            m.gameObject.AddComponent<MainTitleFlow>();
            m.currentGameMode = mode ?? new GameMode { map = Scenes.LV_02Game, addictionalScene = Scenes.LA_02_Persistent };
            m.attractScreen = attractScreen;
        });
    }

    private static Scene Get(Scenes scene) => SceneManager.GetSceneByName(scene.ToString());

    private static Collider Player(string tag = "Player")
    {
        // The triggers in these tests react only to colliders tagged Player.
        var go = new GameObject("car") { tag = tag };
        return go.AddComponent<Collider>();
    }

    [Fact]
    public void SingleLoadReplacesTheScenesAndIsReported()
    {
        ManagerScenes ms = Managers();
        var heard = new List<Scenes>();
        ManagerScenes.MainSceneLoaded += heard.Add;
        var old = new GameObject("old");

        // A single load replaces every scene: the Persistent managers object survives, while the
        // plain object is destroyed, and Unity's bool check on a destroyed object gives false.
        ms.LoadSingleScene(Scenes.LV_02Game);
        Host.Frame();

        Assert.Equal(new[] { Scenes.LV_02Game }, heard);
        Assert.Equal(Scenes.LV_02Game, ms.GetCurrentScene());
        Assert.Equal("LV_02Game", SceneManager.GetActiveScene().name);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.False(old);
        Assert.True(ms);
        // SceneIsLoaded gives the same answer for the enum, the name and the Scene value.
        Assert.True(ms.SceneIsLoaded(Scenes.LV_02Game));
        Assert.True(ms.SceneIsLoaded("LV_02Game"));
        Assert.True(ms.SceneIsLoaded(SceneManager.GetActiveScene()));
        Assert.False(ms.SceneIsLoaded(Scenes.LV_00Start));
        Assert.False(ms.SceneIsLoaded("LV_00Start"));
    }

    [Fact]
    public void SyncSceneIsReportedTwoFramesOnAndInitsItsSyncObject()
    {
        ManagerScenes ms = Managers();
        AMSyncScene sync = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "LA_02_SceneCITY") sync = new GameObject("sync").AddComponent<AMSyncScene>();
        };
        var heard = new List<Scenes>();
        ManagerScenes.AdditiveSyncSceneLoaded += heard.Add;

        // Both scenes load within one frame, but only the city scene is reported as a sync scene,
        // and only on the next frame, when its sync object is also initialized.
        ms.LoadAdditiveScene(Scenes.LA_02_SceneCITY);
        ms.LoadAdditiveScene(Scenes.LA_01_GarageMenu_01);
        Host.Frame();
        Assert.True(Get(Scenes.LA_02_SceneCITY).isLoaded);
        Assert.True(Get(Scenes.LA_01_GarageMenu_01).isLoaded);
        Assert.Empty(heard);
        Assert.False(sync.initialized);

        Host.Frame();
        Assert.Equal(new[] { Scenes.LA_02_SceneCITY }, heard);
        Assert.True(sync.initialized);

        // A loaded scene is not loaded again.
        ms.LoadAdditiveScene(Scenes.LA_02_SceneCITY);
        // Asking again for a loaded scene adds nothing: start, city and garage menu make three.
        Host.Frames(3);
        Assert.Equal(3, SceneManager.sceneCount);
        Assert.Single(heard);
    }

    [Fact]
    public void ActionPhaseLoadsMapAndScenesThenStartsTheFlowOnce()
    {
        ManagerScenes ms = Managers();
        StartChallengePopup popup = ms.gameObject.AddComponent<StartChallengePopup>();
        int flows = 0;
        MainTitleFlow.Instance.FlowStarted += () => flows++;

        // Two frames make the map active and record its extra scene plus ARROW_POINT and
        // MEASUREMENT_FIRST_PERSON as map scenes; the flow starts once and the challenge popup
        // gets set up.
        ms.LoadActionPhase();
        Host.Frames(2);

        Assert.Equal("LV_02Game", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { Scenes.LA_02_Persistent, Scenes.ARROW_POINT, Scenes.MEASUREMENT_FIRST_PERSON }, MapScenesManager.Instance.mapScenes);
        Assert.Equal(1, flows);
        Assert.True(popup.isSetUp);
    }

    [Fact]
    public void ActionPhaseSkipsLoadedScenesAndScenesBelowTheLoadedLevel()
    {
        ManagerScenes ms = Managers(attractScreen: true);
        Clock clock = ms.gameObject.AddComponent<Clock>();
        int flows = 0;
        MainTitleFlow.Instance.FlowStarted += () => flows++;
        // With attract screen on and LV_02Game and the paint scene already loaded, the active
        // scene stays the same, the paint scene and garage menu are left out of the map scenes,
        // the menu is never loaded, and the clock runs.
        ms.LoadSingleScene(Scenes.LV_02Game);
        ms.LoadAdditiveScene(Scenes.LA_03_GaragePaint);
        Host.Frame();
        Scene main = SceneManager.GetActiveScene();

        ms.LoadActionPhase(Scenes.LA_03_GaragePaint, Scenes.LA_02_SceneCITY, Scenes.LA_01_GarageMenu_01);
        Host.Frames(2);

        Assert.Equal(main, SceneManager.GetActiveScene());
        Assert.Equal(new[] { Scenes.LA_02_SceneCITY, Scenes.ARROW_POINT, Scenes.MEASUREMENT_FIRST_PERSON }, MapScenesManager.Instance.mapScenes);
        Assert.False(Get(Scenes.LA_01_GarageMenu_01).isLoaded);
        Assert.True(Get(Scenes.LA_03_GaragePaint).isLoaded);
        Assert.Equal(1, flows);
        Assert.True(clock.running);
    }

    [Fact]
    public void AsyncLoadsEndWithThePendingRedirectThenTheFlow()
    {
        ManagerScenes ms = Managers();
        int flows = 0;
        MainTitleFlow.Instance.FlowStarted += () => flows++;
        // The pending redirect path is loaded along with the two async scenes and then cleared;
        // the flow starts once for the whole batch.
        CrossSceneRedirectHelper.NewSceneFullPath = "Assets/Scenes/LA_03_GaragePaint.unity";

        ms.LoadAdditiveSceneAsync(Scenes.LA_02_SceneCITY);
        ms.LoadAdditiveSceneAsync(Scenes.LA_02_SceneAIRPORT);
        Host.Frames(2);

        Assert.True(Get(Scenes.LA_02_SceneCITY).isLoaded);
        Assert.True(Get(Scenes.LA_02_SceneAIRPORT).isLoaded);
        Assert.True(Get(Scenes.LA_03_GaragePaint).isLoaded);
        Assert.Null(CrossSceneRedirectHelper.NewSceneFullPath);
        Assert.Equal(1, flows);
    }

    [Fact]
    public void SectorSwitchUnloadsTheSectorInOneBatchAndReloadsOverTheStaticScene()
    {
        // The sector switches from MAP1 to MAP2 and carries two extra scenes, which with the two
        // fixed ones make four map scenes.
        var sector = new SectorZone { map = Scenes.MAP1_MODBLOCKSCOLORS_UTRACK, sceneToLoad = Scenes.MAP2_PASTORAL_ECLIPSE, mapScenes = { Scenes.LA_02_SceneAIRPORT, Scenes.LA_02_SceneOFFROAD } };
        ManagerScenes ms = Managers(new GameMode { map = Scenes.MAP1_MODBLOCKSCOLORS_UTRACK, sectorZones = { sector } });
        int flows = 0, unloaded = 0;
        MainTitleFlow.Instance.FlowStarted += () => flows++;
        ManagerScenes.AdditiveSyncScenesUnloaded += () => unloaded++;
        var unloadedOne = new List<Scenes>();
        ManagerScenes.AdditiveSyncSceneUnloaded += unloadedOne.Add;
        ms.LoadActionPhase(Scenes.LA_02_SceneAIRPORT, Scenes.LA_02_SceneOFFROAD);
        Host.Frames(2);
        Assert.Equal(4, MapScenesManager.Instance.mapScenes.Count);

        // Calling twice still unloads as one batch: one batch event, and only the fixed scenes
        // stay listed.
        ms.UnloadSectorScenes();
        ms.UnloadSectorScenes();
        Host.Frame();
        Assert.Equal(new[] { Scenes.ARROW_POINT, Scenes.MEASUREMENT_FIRST_PERSON }, MapScenesManager.Instance.mapScenes);
        Assert.False(Get(Scenes.LA_02_SceneAIRPORT).isLoaded);
        Assert.Equal(1, unloaded);

        // The next frame makes MATH_STATIC active, loads the sector's map and scenes, leaves MAP1
        // unloaded and starts the flow again, with no single-unload events.
        Host.Frame();
        Assert.Equal("MATH_STATIC", SceneManager.GetActiveScene().name);
        foreach (Scenes s in new[] { Scenes.MAP2_PASTORAL_ECLIPSE, Scenes.LA_02_SceneAIRPORT, Scenes.LA_02_SceneOFFROAD })
            Assert.True(Get(s).isLoaded, s.ToString());
        Assert.False(Get(Scenes.MAP1_MODBLOCKSCOLORS_UTRACK).isLoaded);
        Assert.Equal(2, flows);
        Assert.Empty(unloadedOne);

        // The static scene has no sector: the current additive scenes go one by one.
        ms.UnloadAdditiveScenes();
        // Each additive scene is reported in load order, only the static scene remains, and the
        // batch count stays at one.
        Host.Frame();
        Assert.Equal(new[] { Scenes.MAP2_PASTORAL_ECLIPSE, Scenes.LA_02_SceneAIRPORT, Scenes.LA_02_SceneOFFROAD }, unloadedOne);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal(1, unloaded);
    }

    [Fact]
    public void LicenceChallengesLoadTheirMapOthersTheStaticScene()
    {
        // Licence challenges map to their own map scenes; trial_1 gets MATH_STATIC.
        Assert.Equal(Scenes.MAP3_TIMETRIAL, ManagerScenes.GetChallengeSceneToLoad(ChallengeID.Drift_Mars_Polygon1_Points_5000pts_Licence));
        Assert.Equal(Scenes.MAP4_OASIS_COSMIC, ManagerScenes.GetChallengeSceneToLoad(ChallengeID.Race_OasisSandstone_Polygon1_Time_60s_Licence));
        Assert.Equal(Scenes.MATH_STATIC, ManagerScenes.GetChallengeSceneToLoad(ChallengeID.trial_1));
    }

    [Fact]
    public void StartLoadedSceneIsMadeActiveOnceLoaded()
    {
        Managers();
        Place<LoadAdditiveScene>("loader", l => l._additiveScene = Scenes.LA_03_GaragePaint);
        Place<CheckAndActiveScene>("activator", c => c.scene = Scenes.LA_03_GaragePaint);

        // After two frames the paint scene is loaded beside the start scene and is the active one.
        Host.Frames(2);

        Assert.Equal("LA_03_GaragePaint", SceneManager.GetActiveScene().name);
        Assert.Equal(2, SceneManager.sceneCount);
    }

    [Fact]
    public void SectorTriggerPublishesItsZoneAndLoadsTheSectorOnPlayerEntry()
    {
        Managers().LoadAdditiveScene(Scenes.LA_02_SceneCITY);
        var sectors = new List<Scenes>();
        var zones = new List<Zone>();
        LoadAdditiveSceneTrigger.NewMapSectorLoaded += sectors.Add;
        ManagerScenes.ZoneLoaded += zones.Add;
        LoadAdditiveSceneTrigger trigger = Place<LoadAdditiveSceneTrigger>("trigger", t =>
        {
            t.gameObject.AddComponent<Collider>();
            t._sceneName = Scenes.LA_02_SceneAIRPORT;
            t.zone = Zone.Airport;
        });
        // Starting the trigger publishes its zone to GameplayData_SO and ZoneLoaded and raises one
        // sector event before anyone enters.
        Host.Frame();
        Assert.Equal(Zone.Airport, GameplayData_SO.zone);
        Assert.Equal(new[] { Zone.Airport }, zones);
        Assert.Single(sectors);

        // An untagged collider loads nothing; a Player entry loads the airport as the active
        // scene, unloads the city and raises a second sector event; entering again changes
        // nothing.
        trigger.SendMessage("OnTriggerEnter", Player("Untagged"));
        Host.Frames(3);
        Assert.False(Get(Scenes.LA_02_SceneAIRPORT).isLoaded);
        Assert.Single(sectors);

        trigger.SendMessage("OnTriggerEnter", Player());
        Host.Frames(3);
        Assert.Equal(2, sectors.Count);
        Assert.Equal("LA_02_SceneAIRPORT", SceneManager.GetActiveScene().name);
        Assert.False(Get(Scenes.LA_02_SceneCITY).isLoaded);

        trigger.SendMessage("OnTriggerEnter", Player());
        Host.Frames(3);
        Assert.Equal(2, sectors.Count);
        Assert.Equal(2, SceneManager.sceneCount);
    }

    [Fact]
    public void SecurityTriggerLoadsAtStartAndReloadsOnPlayerEntry()
    {
        ManagerScenes ms = Managers();
        var unloaded = new List<Scenes>();
        ManagerScenes.AdditiveSyncSceneUnloaded += unloaded.Add;
        SecurityLoadAdditiveSceneTrigger trigger = Place<SecurityLoadAdditiveSceneTrigger>("security", t => t._sceneName = Scenes.LA_02_SceneOFFROAD);
        // The trigger loads its scene at start without making it active.
        Host.Frames(2);
        Assert.True(Get(Scenes.LA_02_SceneOFFROAD).isLoaded);
        Assert.Equal("LV_00Start", SceneManager.GetActiveScene().name);

        // Only the loaded scene is reported; unloading the city, which was never loaded here,
        // raises nothing.
        ms.UnLoadAdditiveScene(Scenes.LA_02_SceneOFFROAD);
        ms.UnLoadAdditiveScene(Scenes.LA_02_SceneCITY);
        Host.Frame();
        Assert.Equal(new[] { Scenes.LA_02_SceneOFFROAD }, unloaded);
        Assert.False(Get(Scenes.LA_02_SceneOFFROAD).isLoaded);

        // Only a Player entry reloads the scene, and it is then made active.
        trigger.SendMessage("OnTriggerEnter", Player("Untagged"));
        Host.Frames(2);
        Assert.False(Get(Scenes.LA_02_SceneOFFROAD).isLoaded);

        trigger.SendMessage("OnTriggerEnter", Player());
        Host.Frames(2);
        Assert.Equal("LA_02_SceneOFFROAD", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingOverlayShowsAndHidesAndReportsHiding()
    {
        var canvas = new GameObject("canvas").AddComponent<Canvas>();
        var raycaster = canvas.gameObject.AddComponent<GraphicRaycaster>();
        var parent = new GameObject("parent");
        canvas.enabled = raycaster.enabled = false;
        parent.SetActive(false);
        LV_LoadingManager loading = Place<LV_LoadingManager>("loading", l =>
        {
            l.canvas = canvas;
            l.raycaster = raycaster;
            l.parent = parent;
        });
        int disabled = 0;
        LV_LoadingManager.OnLoadingDisabled += () => disabled++;

        // Showing turns on canvas, raycaster and parent without raising the disabled event; hiding
        // turns all three off and raises it once.
        loading.ToggleLoading(true);
        Assert.True(canvas.enabled && raycaster.enabled && parent.activeSelf);
        Assert.Equal(0, disabled);

        loading.ToggleLoading(false);
        Assert.False(canvas.enabled || raycaster.enabled || parent.activeSelf);
        Assert.Equal(1, disabled);
    }

    [Fact]
    public void ReloadGameDropsItsObjectsAndLoadsThePreStartSceneAfresh()
    {
        SceneManager.LoadScene("LV_000PreStart", LoadSceneMode.Additive);
        Host.Frame();
        Scene before = Get(Scenes.LV_000PreStart);
        var victim = new GameObject("victim");

        // The private toDeleteGO array is set by reflection so the component has an object to
        // drop.
        Place<ReloadGame>("reload", r => typeof(ReloadGame).GetField("toDeleteGO", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(r, new[] { victim }));
        Host.Frames(2);

        // The object is destroyed and the pre-start scene is a new Scene value, loaded afresh, not
        // the one loaded above; two scenes remain.
        Assert.False(victim);
        Assert.True(Get(Scenes.LV_000PreStart).isLoaded);
        Assert.NotEqual(before, Get(Scenes.LV_000PreStart));
        Assert.Equal(2, SceneManager.sceneCount);
    }

    [Fact]
    public void LoadingPanelShowsAndHides()
    {
        GameObject go = new GameObject("loading panel");
        go.AddComponent<Canvas>();
        go.AddComponent<GraphicRaycaster>().enabled = false;
        UILoadingProcess panel = go.AddComponent<UILoadingProcess>();
        Host.Frame();

        // Show(false) marks the panel shown and Hide clears it.
        panel.Show(false);
        Assert.True(panel.IsShowed());
        panel.Hide();
        Assert.False(panel.IsShowed());
    }
}
